DROP PROCEDURE IF EXISTS ChangeCTAUserPassword;
DELIMITER //
CREATE PROCEDURE ChangeCTAUserPassword(`@UserID` VARCHAR(10), `@Password` VARCHAR(50), `@secPassword` VARCHAR(50))
BEGIN
  UPDATE masUsers SET OriginalPassword = `@Password`, SecondaryPassword = `@secPassword` WHERE UserId = `@UserID`;
END //
DELIMITER ;

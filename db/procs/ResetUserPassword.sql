DROP PROCEDURE IF EXISTS ResetUserPassword;
DELIMITER //
CREATE PROCEDURE ResetUserPassword(IN `@UserID` VARCHAR(10), IN `@Password` VARCHAR(50), IN `@TOCode` VARCHAR(4))
BEGIN
  UPDATE masUsers SET OriginalPassword = `@Password` WHERE UserId = `@UserID` AND TOCode = `@TOCode`;
END //
DELIMITER ;

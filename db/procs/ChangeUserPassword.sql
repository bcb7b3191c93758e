DROP PROCEDURE IF EXISTS ChangeUserPassword;
DELIMITER //
CREATE PROCEDURE ChangeUserPassword(`@UserID` VARCHAR(10), `@Password` VARCHAR(50), `@OldPassword` VARCHAR(50))
BEGIN
  UPDATE masUsers SET OriginalPassword = `@Password` WHERE UserId = `@UserID` AND OriginalPassword = `@OldPassword`;
END //
DELIMITER ;

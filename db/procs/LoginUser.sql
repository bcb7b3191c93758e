DROP PROCEDURE IF EXISTS LoginUser;
DELIMITER //
CREATE PROCEDURE LoginUser(IN `@UserID` VARCHAR(10), IN `@Password` VARCHAR(50), IN `@SecondaryPwd` VARCHAR(50))
BEGIN
  SELECT UserTypeID, TOCode FROM masUsers
  WHERE UserId = `@UserID` AND OriginalPassword = `@Password` AND SecondaryPassword = `@SecondaryPwd` AND StatusID = 'A';
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS OnlineLoginUser;
DELIMITER //
CREATE PROCEDURE OnlineLoginUser(IN `@UserID` VARCHAR(6), IN `@Password` VARCHAR(50))
BEGIN
  SELECT UserTypeID, TOCode FROM masUsers
  WHERE UserId = `@UserID` AND OriginalPassword = `@Password` AND StatusID = 'A';
END //
DELIMITER ;

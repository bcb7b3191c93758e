DROP PROCEDURE IF EXISTS LoginCtaUser;
DELIMITER //
CREATE PROCEDURE LoginCtaUser(IN `@UserId` VARCHAR(10))
BEGIN
  SELECT UserId, UserName, UserTypeID, TOCode, OriginalPassword, SecondaryPassword
  FROM masUsers WHERE UserId = `@UserId` AND StatusID = 'A';
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS masUsersGetAll;
DELIMITER //
CREATE PROCEDURE masUsersGetAll(IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT u.UserId AS userid, u.UserName AS `user name`, u.SecondaryPassword AS SecPassword,
         t.UserTypeDesc, s.StatusDesc, u.UserTypeID, u.StatusID, u.TOCode
  FROM masUsers u LEFT JOIN masUserTypes t ON t.UserTypeId = u.UserTypeID LEFT JOIN masUserStatus s ON s.StatusId = u.StatusID
  WHERE u.TOCode = `@TOCode` ORDER BY u.UserId;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS UsersAvailableDelete;
DELIMITER //
CREATE PROCEDURE UsersAvailableDelete(IN `@UserId` VARCHAR(10))
BEGIN
  DELETE FROM UsersAvailable WHERE UserId = `@UserId`;
END //
DELIMITER ;

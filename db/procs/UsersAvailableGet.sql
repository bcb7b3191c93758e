DROP PROCEDURE IF EXISTS UsersAvailableGet;
DELIMITER //
CREATE PROCEDURE UsersAvailableGet(IN `@UserId` VARCHAR(10))
BEGIN
  SELECT UserId, SessionId, MachineIP, MachineName, TOCode, LoginTime FROM UsersAvailable WHERE UserId = `@UserId`;
END //
DELIMITER ;

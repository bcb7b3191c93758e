DROP PROCEDURE IF EXISTS UsersAllFromUsersAvailable;
DELIMITER //
CREATE PROCEDURE UsersAllFromUsersAvailable(IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT UserId, SessionId, MachineIP, MachineName, TOCode, LoginTime FROM UsersAvailable
  WHERE TOCode = `@TOCode` ORDER BY UserId;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS UsersAvailableIns;
DELIMITER //
CREATE PROCEDURE UsersAvailableIns(IN `@UserId` VARCHAR(10), IN `@SessionId` VARCHAR(50), IN `@MachineIP` VARCHAR(100),
  IN `@MachineName` VARCHAR(100), IN `@TOCode` VARCHAR(4))
BEGIN
  INSERT INTO UsersAvailable (UserId, SessionId, MachineIP, MachineName, TOCode, LoginTime)
  VALUES (`@UserId`, `@SessionId`, `@MachineIP`, `@MachineName`, `@TOCode`, NOW());
END //
DELIMITER ;

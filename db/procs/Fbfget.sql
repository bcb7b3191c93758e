DROP PROCEDURE IF EXISTS Fbfget;
DELIMITER //
CREATE PROCEDURE Fbfget(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, TypeofClaim, BillAmount, DeathDate FROM FbfBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

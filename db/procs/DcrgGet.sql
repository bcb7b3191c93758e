DROP PROCEDURE IF EXISTS DcrgGet;
DELIMITER //
CREATE PROCEDURE DcrgGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT PPONumber, Name, SanctionOrderNo, SanctionDate, DateOfRetirement, DateOfDeath, Deduction, DCRGType FROM DcrgBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

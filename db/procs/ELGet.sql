DROP PROCEDURE IF EXISTS ELGet;
DELIMITER //
CREATE PROCEDURE ELGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT GpfNo, GpfSuffix, Name, SanctionOrderNo, SanctionDate, ELDays, ELAmount, ELPADays, ELPAAmount FROM ELBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

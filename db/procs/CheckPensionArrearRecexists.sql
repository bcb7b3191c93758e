DROP PROCEDURE IF EXISTS CheckPensionArrearRecexists;
DELIMITER //
CREATE PROCEDURE CheckPensionArrearRecexists(IN `@PpoNo` VARCHAR(15), IN `@SanctionOrderNo` VARCHAR(50), IN `@SanctionDate` DATETIME)
BEGIN
  -- an arrear of the pensioner already audited under the same sanction order and date (dates kept as dd/MM/yyyy text)
  SELECT TokenNo FROM PensionPABr
  WHERE PpoNo = `@PpoNo` AND SanctionOrderNo = `@SanctionOrderNo` AND STR_TO_DATE(SanctionDate, '%d/%m/%Y') = DATE(`@SanctionDate`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Add_MedicalCharges;
DELIMITER //
CREATE PROCEDURE Add_MedicalCharges(`@TokenNo` BIGINT, `@GpfNo` VARCHAR(10), `@GpfSuffix` VARCHAR(6), `@Date` DATETIME, `@ToWhom` VARCHAR(20), `@PeriodFrom` DATETIME, `@PeriodTo` DATETIME, `@Amount` DECIMAL(12,2))
BEGIN
  INSERT INTO MedicalCharges (TokenNo, GpfNo, GpfSuffix, `Date`, ToWhom, PeriodFrom, PeriodTo, Amount)
  VALUES (`@TokenNo`, `@GpfNo`, `@GpfSuffix`, `@Date`, `@ToWhom`, `@PeriodFrom`, `@PeriodTo`, `@Amount`)
  ON DUPLICATE KEY UPDATE `Date` = `@Date`, ToWhom = `@ToWhom`, PeriodFrom = `@PeriodFrom`, PeriodTo = `@PeriodTo`, Amount = `@Amount`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Select_MedicalCharges;
DELIMITER //
CREATE PROCEDURE Select_MedicalCharges(`@GpfNo` VARCHAR(10), `@GpfSuffix` VARCHAR(6))
BEGIN
  SELECT TokenNo, DATE_FORMAT(`Date`, '%m/%d/%Y') AS `Date`, ToWhom, DATE_FORMAT(PeriodFrom, '%d/%m/%Y') AS PeriodFrom,
    DATE_FORMAT(PeriodTo, '%d/%m/%Y') AS PeriodTo, Amount
  FROM MedicalCharges WHERE GpfNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` ORDER BY TokenNo;
END //
DELIMITER ;

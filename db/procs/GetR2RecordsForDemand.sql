DROP PROCEDURE IF EXISTS GetR2RecordsForDemand;
DELIMITER //
CREATE PROCEDURE GetR2RecordsForDemand(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- Receipt break-up rows of the challans keyed on the day.
  SELECT r2.DPCode, r2.ChallanNo FROM R2 r2 JOIN R1 r ON r.ChallanNo = r2.ChallanNo WHERE DATE(r.InputDate) = STR_TO_DATE(`@dateTr`, '%d/%m/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(r.ChallanNo, 5, 4) = `@Stocode`) AND LENGTH(r2.DPCode) >= 11 ORDER BY r2.ChallanNo, r2.SlNo;
END //
DELIMITER ;

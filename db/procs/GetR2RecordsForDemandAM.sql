DROP PROCEDURE IF EXISTS GetR2RecordsForDemandAM;
DELIMITER //
CREATE PROCEDURE GetR2RecordsForDemandAM(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- Receipt break-up rows of the challans amended on the day (AMDate, kept as MM/dd/yyyy).
  SELECT r2.DPCode, r2.ChallanNo FROM R2 r2 JOIN R1 r ON r.ChallanNo = r2.ChallanNo WHERE r.AMDate = DATE_FORMAT(STR_TO_DATE(`@dateTr`, '%d/%m/%Y'), '%m/%d/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(r.ChallanNo, 5, 4) = `@Stocode`) AND LENGTH(r2.DPCode) >= 11 ORDER BY r2.ChallanNo, r2.SlNo;
END //
DELIMITER ;

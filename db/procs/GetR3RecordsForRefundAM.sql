DROP PROCEDURE IF EXISTS GetR3RecordsForRefundAM;
DELIMITER //
CREATE PROCEDURE GetR3RecordsForRefundAM(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- Refund rows of the challans amended on the day (AMDate, kept as MM/dd/yyyy).
  SELECT r3.ChallanNo, r3.DPCode FROM R3 r3 JOIN R1 r ON r.ChallanNo = r3.ChallanNo WHERE r.AMDate = DATE_FORMAT(STR_TO_DATE(`@dateTr`, '%d/%m/%Y'), '%m/%d/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(r.ChallanNo, 5, 4) = `@Stocode`) ORDER BY r3.ChallanNo, r3.SlNo;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetR1RecordsAM;
DELIMITER //
CREATE PROCEDURE GetR1RecordsAM(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- Challans amended on the day (AMDate, kept as MM/dd/yyyy) for the STO (9999 = all STOs).
  SELECT Nature, ChallanNo, DPCode, GPay FROM R1 WHERE AMDate = DATE_FORMAT(STR_TO_DATE(`@dateTr`, '%d/%m/%Y'), '%m/%d/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@Stocode`) ORDER BY ChallanNo;
END //
DELIMITER ;

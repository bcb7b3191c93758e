DROP PROCEDURE IF EXISTS GetR1Records;
DELIMITER //
CREATE PROCEDURE GetR1Records(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- Challans keyed on the day for the STO (9999 = all STOs).
  SELECT Nature, ChallanNo, DPCode, GPay FROM R1 WHERE DATE(InputDate) = STR_TO_DATE(`@dateTr`, '%d/%m/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@Stocode`) ORDER BY ChallanNo;
END //
DELIMITER ;

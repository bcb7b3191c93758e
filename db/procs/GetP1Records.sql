DROP PROCEDURE IF EXISTS GetP1Records;
DELIMITER //
CREATE PROCEDURE GetP1Records(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- Bills keyed on the day for the STO (9999 = all STOs).
  SELECT Nature, DPCode, TokenNo, GPay FROM P1 WHERE DATE(InputDate) = STR_TO_DATE(`@dateTr`, '%d/%m/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@Stocode`) ORDER BY TokenNo;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetP1RecordsAM;
DELIMITER //
CREATE PROCEDURE GetP1RecordsAM(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- Bills amended on the day (AMDate, kept as MM/dd/yyyy) for the STO (9999 = all STOs).
  SELECT Nature, DPCode, TokenNo, GPay FROM P1 WHERE AMDate = DATE_FORMAT(STR_TO_DATE(`@dateTr`, '%d/%m/%Y'), '%m/%d/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@Stocode`) ORDER BY TokenNo;
END //
DELIMITER ;

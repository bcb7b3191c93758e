DROP PROCEDURE IF EXISTS CheckReportRecords;
DELIMITER //
CREATE PROCEDURE CheckReportRecords(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- Bills and challans keyed on the day for the STO (9999 = all STOs).
  SELECT CAST((SELECT COUNT(*) FROM P1 WHERE DATE(InputDate) = STR_TO_DATE(`@dateTr`, '%d/%m/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@Stocode`)) + (SELECT COUNT(*) FROM R1 WHERE DATE(InputDate) = STR_TO_DATE(`@dateTr`, '%d/%m/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@Stocode`)) AS SIGNED);
END //
DELIMITER ;

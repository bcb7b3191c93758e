DROP PROCEDURE IF EXISTS GetP4RecordsForCROR;
DELIMITER //
CREATE PROCEDURE GetP4RecordsForCROR(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- CR/OR rows of the bills keyed on the day.
  SELECT p4.TokenNo, p4.DPCode FROM P4 p4 JOIN P1 p ON p.TokenNo = p4.TokenNo WHERE DATE(p.InputDate) = STR_TO_DATE(`@dateTr`, '%d/%m/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(p.TokenNo, 5, 4) = `@Stocode`) ORDER BY p4.TokenNo, p4.OrderNo;
END //
DELIMITER ;

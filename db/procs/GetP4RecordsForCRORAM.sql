DROP PROCEDURE IF EXISTS GetP4RecordsForCRORAM;
DELIMITER //
CREATE PROCEDURE GetP4RecordsForCRORAM(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- CR/OR rows of the bills amended on the day (AMDate, kept as MM/dd/yyyy).
  SELECT p4.TokenNo, p4.DPCode FROM P4 p4 JOIN P1 p ON p.TokenNo = p4.TokenNo WHERE p.AMDate = DATE_FORMAT(STR_TO_DATE(`@dateTr`, '%d/%m/%Y'), '%m/%d/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(p.TokenNo, 5, 4) = `@Stocode`) ORDER BY p4.TokenNo, p4.OrderNo;
END //
DELIMITER ;

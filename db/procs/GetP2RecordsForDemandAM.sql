DROP PROCEDURE IF EXISTS GetP2RecordsForDemandAM;
DELIMITER //
CREATE PROCEDURE GetP2RecordsForDemandAM(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- Pay break-up rows of the bills amended on the day (AMDate, kept as MM/dd/yyyy).
  SELECT p2.DPCode, p2.TokenNo FROM P2 p2 JOIN P1 p ON p.TokenNo = p2.TokenNo WHERE p.AMDate = DATE_FORMAT(STR_TO_DATE(`@dateTr`, '%d/%m/%Y'), '%m/%d/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(p.TokenNo, 5, 4) = `@Stocode`) AND LENGTH(p2.DPCode) >= 11 ORDER BY p2.TokenNo, p2.OrderNo;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetP2RecordsForDemand;
DELIMITER //
CREATE PROCEDURE GetP2RecordsForDemand(IN `@dateTr` VARCHAR(10), IN `@Stocode` VARCHAR(4))
BEGIN
  -- Pay break-up rows of the bills keyed on the day.
  SELECT p2.DPCode, p2.TokenNo FROM P2 p2 JOIN P1 p ON p.TokenNo = p2.TokenNo WHERE DATE(p.InputDate) = STR_TO_DATE(`@dateTr`, '%d/%m/%Y') AND (`@Stocode` = '9999' OR SUBSTRING(p.TokenNo, 5, 4) = `@Stocode`) AND LENGTH(p2.DPCode) >= 11 ORDER BY p2.TokenNo, p2.OrderNo;
END //
DELIMITER ;

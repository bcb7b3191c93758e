DROP PROCEDURE IF EXISTS GetRefOpBal;
DELIMITER //
CREATE PROCEDURE GetRefOpBal(IN `@datTr` DATETIME)
BEGIN
  -- The opening balance of the day: receipts less payments keyed before it.
  SET @__ret = (SELECT CAST(IFNULL((SELECT SUM(NPay) FROM R1 WHERE DATE(InputDate) < DATE(`@datTr`)), 0) - IFNULL((SELECT SUM(NPay) FROM P1 WHERE DATE(InputDate) < DATE(`@datTr`)), 0) AS SIGNED));
END //
DELIMITER ;

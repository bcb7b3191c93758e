DROP PROCEDURE IF EXISTS GetChequeTotal;
DELIMITER //
CREATE PROCEDURE GetChequeTotal(IN `@date` DATETIME, IN `@stocode` VARCHAR(4))
BEGIN
  -- The cheques of the day's bills.
  SELECT CAST(IFNULL(SUM(c.Amount), 0) AS SIGNED) AS chequetot FROM ChequeInd c JOIN P1 ON P1.TokenNo = c.TokenNo
  WHERE DATE(P1.InputDate) = DATE(`@date`) AND (`@stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@stocode`);
END //
DELIMITER ;

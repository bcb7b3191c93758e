DROP PROCEDURE IF EXISTS GetAllPayment7610Breakups;
DELIMITER //
CREATE PROCEDURE GetAllPayment7610Breakups(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- Recoveries of loans to government servants (head 7610) in the bills posted, per head, sub-account, treasury and day.
  SELECT d.DPCode AS mhcode, IFNULL(d.SANo, '') AS sano, c.TOCode AS tocode, DATE_FORMAT(p.`date`, '%d/%m/%Y') AS dt,
    CAST(SUM(IFNULL(d.Amt, 0)) AS SIGNED) AS amt
  FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo JOIN CounterStage c ON c.TokenNo = d.TokenNo
  WHERE d.DPCode LIKE '7610%' AND p.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY d.DPCode, IFNULL(d.SANo, ''), c.TOCode, p.`date` ORDER BY tocode, mhcode, sano, p.`date`;
END //
DELIMITER ;

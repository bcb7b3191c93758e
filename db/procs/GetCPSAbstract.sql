DROP PROCEDURE IF EXISTS GetCPSAbstract;
DELIMITER //
CREATE PROCEDURE GetCPSAbstract(`@Fromdate` DATETIME, `@Todate` DATETIME, `@TOCode` VARCHAR(4))
BEGIN
  SELECT 'CPS (8342) Contributory Pension' AS Descrip, c.TOCode, o.Office AS TODESC,
    CAST(SUM(d.pfsubs) AS SIGNED) AS pfsubs, CAST(SUM(IFNULL(d.pfrefund, 0)) AS SIGNED) AS pfrefund
  FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode JOIN P1 p ON p.TokenNo = c.TokenNo LEFT JOIN ControlMas o ON o.TOCode = c.TOCode
  WHERE d.pftype = 'C' AND c.TOCode = `@TOCode` AND p.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY c.TOCode, o.Office;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetCPSReport;
DELIMITER //
CREATE PROCEDURE GetCPSReport(`@Fromdate` DATETIME, `@Todate` DATETIME, `@TOCode` VARCHAR(4))
BEGIN
  -- CPS subscriptions less refunds of the salary vouchers (diff V), then the CPS challans received (diff R), by DP code and SA
  SELECT 'CPS (8342) Contributory Pension' AS Descrip, 'V' AS diff, c.DPCode, p.SubAccountNo AS SANO, CAST(SUM(d.pfsubs - IFNULL(d.pfrefund, 0)) AS SIGNED) AS Amt
  FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode JOIN P1 p ON p.TokenNo = c.TokenNo
  WHERE d.pftype = 'C' AND c.TOCode = `@TOCode` AND p.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY c.DPCode, p.SubAccountNo
  UNION ALL
  SELECT 'CPS (8342) Contributory Pension', 'R', r.DPCode, r.SANo, CAST(SUM(r.GPay) AS SIGNED) FROM R1 r
  WHERE r.DPCode LIKE '8342%' AND r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY r.DPCode, r.SANo
  ORDER BY diff DESC, DPCode, SANO;
END //
DELIMITER ;

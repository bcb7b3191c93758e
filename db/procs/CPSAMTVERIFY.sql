DROP PROCEDURE IF EXISTS CPSAMTVERIFY;
DELIMITER //
CREATE PROCEDURE CPSAMTVERIFY(`@Fromdate` DATETIME, `@Todate` DATETIME, `@TOCode` VARCHAR(4))
BEGIN
  SELECT x.Payment, y.Receipt, CAST(x.Payment + y.Receipt AS SIGNED) AS Total FROM
  (SELECT CAST(IFNULL(SUM(d.pfsubs - IFNULL(d.pfrefund, 0)), 0) AS SIGNED) AS Payment FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode JOIN P1 p ON p.TokenNo = c.TokenNo
  WHERE d.pftype = 'C' AND c.TOCode = `@TOCode` AND p.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) x,
  (SELECT CAST(IFNULL(SUM(r.GPay), 0) AS SIGNED) AS Receipt FROM R1 r WHERE r.DPCode LIKE '8342%' AND r.TOCode = `@TOCode`
    AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) y;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetCPSECSDataReport;
DELIMITER //
CREATE PROCEDURE GetCPSECSDataReport(`@Fromdate` DATETIME, `@Todate` DATETIME, `@TOCode` VARCHAR(4))
BEGIN
  SELECT p.SubAccountNo AS SANO, d.billmonth AS MonthSetdate, d.billyear AS YearSetdate, c.TokenNo AS Tokenno, c.DOCode, d.pfno AS CPSCode,
    d.NAME AS Name, CAST(d.pfsubs AS SIGNED) AS pfsubs, CAST(IFNULL(d.pfrefund, 0) AS SIGNED) AS pfrefund,
    CAST(d.pfsubs + IFNULL(d.pfrefund, 0) AS SIGNED) AS Total
  FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode JOIN P1 p ON p.TokenNo = c.TokenNo
  WHERE d.pftype = 'C' AND c.TOCode = `@TOCode` AND p.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY SANO, c.TokenNo, d.BILLSLNO;
END //
DELIMITER ;

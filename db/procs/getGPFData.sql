DROP PROCEDURE IF EXISTS getGPFData;
DELIMITER //
CREATE PROCEDURE getGPFData(`@Fromdate` VARCHAR(10), `@Todate` VARCHAR(10))
BEGIN
  -- the GPF subscriptions (ECSData pftype G) of the salary bills paid between the dates (yyyyMMdd), all offices
  SELECT c.TOCode AS Tocode, c.DOCode AS Docode, o.Office AS Todescrip, m.DODESC AS Dodescrip, DATE_FORMAT(p.`date`, '%m/%Y') AS Month,
    p.SubAccountNo AS sano, c.TokenNo AS Tokenno, p.CVno AS VoucherNo, DATE_FORMAT(p.`date`, '%d/%m/%Y') AS DOE,
    CONCAT(LPAD(d.billmonth, 2, '0'), '/', d.billyear) AS SalaryMonth, d.pfno AS GPFNo, d.suffix AS Suffix, d.NAME AS Name,
    CAST(d.pfsubs AS SIGNED) AS PfSubs, CAST(IFNULL(d.pfrefund, 0) AS SIGNED) AS PfRefund
  FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode JOIN P1 p ON p.TokenNo = c.TokenNo
    LEFT JOIN ControlMas o ON o.TOCode = c.TOCode LEFT JOIN DdoMas m ON m.DOCODE = c.DOCode AND m.TOCode = c.TOCode
  WHERE d.pftype = 'G' AND p.`date` BETWEEN STR_TO_DATE(`@Fromdate`, '%Y%m%d') AND STR_TO_DATE(`@Todate`, '%Y%m%d')
  ORDER BY c.TOCode, c.DOCode, c.TokenNo, d.BILLSLNO;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS getGPFData_con;
DELIMITER //
CREATE PROCEDURE getGPFData_con(`@Fromdate` VARCHAR(10), `@Todate` VARCHAR(10))
BEGIN
  SELECT o.Office AS Todescrip, DATE_FORMAT(p.`date`, '%m/%Y') AS Month, p.SubAccountNo AS sano, c.TokenNo AS Tokenno, p.CVno AS VoucherNo,
    c.DOCode AS Docode, m.DODESC AS Dodescrip, CAST(SUM(d.pfsubs + IFNULL(d.pfrefund, 0)) AS SIGNED) AS PfSubs, LEFT(c.DPCode, 4) AS MajorHead
  FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode JOIN P1 p ON p.TokenNo = c.TokenNo
    LEFT JOIN ControlMas o ON o.TOCode = c.TOCode LEFT JOIN DdoMas m ON m.DOCODE = c.DOCode AND m.TOCode = c.TOCode
  WHERE d.pftype = 'G' AND p.`date` BETWEEN STR_TO_DATE(`@Fromdate`, '%Y%m%d') AND STR_TO_DATE(`@Todate`, '%Y%m%d')
  GROUP BY o.Office, Month, p.SubAccountNo, c.TokenNo, p.CVno, c.DOCode, m.DODESC, MajorHead
  ORDER BY Todescrip, c.TokenNo;
END //
DELIMITER ;

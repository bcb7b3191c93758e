DROP PROCEDURE IF EXISTS GetCPSVoucher;
DELIMITER //
CREATE PROCEDURE GetCPSVoucher(`@Fromdate` DATETIME, `@Todate` DATETIME, `@TOCode` VARCHAR(4))
BEGIN
  SELECT 'CPS (8342) Contributory Pension' AS Descrip, p.SubAccountNo AS SANO, p.CVno AS VoucherNo, c.DOCode AS docode,
    CAST(SUM(d.pfsubs) AS SIGNED) AS pfsubs, CAST(SUM(IFNULL(d.pfrefund, 0)) AS SIGNED) AS pfrefund,
    CAST(SUM(d.pfsubs + IFNULL(d.pfrefund, 0)) AS SIGNED) AS Total, c.TOCode
  FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode JOIN P1 p ON p.TokenNo = c.TokenNo
  WHERE d.pftype = 'C' AND c.TOCode = `@TOCode` AND p.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY p.SubAccountNo, p.CVno, c.DOCode, c.TOCode
  ORDER BY SANO, VoucherNo;
END //
DELIMITER ;

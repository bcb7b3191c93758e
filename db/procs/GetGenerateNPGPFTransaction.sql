DROP PROCEDURE IF EXISTS GetGenerateNPGPFTransaction;
DELIMITER //
CREATE PROCEDURE GetGenerateNPGPFTransaction(`@Fromdate` DATETIME, `@Todate` DATETIME, `@TOCode` VARCHAR(4))
BEGIN
  -- as GetCPSTransaction_10Oct2014 for the non-pensionable GPF subscribers (pftype N)
  SELECT LPAD(MONTH(p.`date`), 2, '0') AS mth, YEAR(p.`date`) AS yr, c.TOCode, p.SubAccountNo AS SANo, c.DPCode, 'V' AS diff, p.DOType,
    c.TokenNo, p.CVno AS VoucherNo, c.DOCode AS docode, d.pfno AS CPSCode, d.NAME AS CPSName, DATE_FORMAT(p.`date`, '%d/%m/%Y') AS dt,
    CAST(d.pfsubs AS SIGNED) AS pfsubs, CAST(IFNULL(d.pfrefund, 0) AS SIGNED) AS pfrefund
  FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode JOIN P1 p ON p.TokenNo = c.TokenNo
  WHERE d.pftype = 'N' AND c.TOCode = `@TOCode` AND p.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY c.DPCode, c.TokenNo, d.BILLSLNO;
END //
DELIMITER ;

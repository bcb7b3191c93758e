DROP PROCEDURE IF EXISTS getNPSData;
DELIMITER //
CREATE PROCEDURE getNPSData(`@Fromdate` VARCHAR(10), `@Todate` VARCHAR(10))
BEGIN
  -- the NPS (CPS, pftype C) subscribers with the matching government contribution
  SELECT c.TOCode AS Tocode, c.DOCode AS Docode, o.Office AS Todescrip, m.DODESC AS Dodescrip, DATE_FORMAT(p.`date`, '%m/%Y') AS Month,
    c.TokenNo AS Tokenno, d.pfno AS GPFNo, d.suffix AS Suffix, d.pfno AS pranno, d.NAME AS Name, CAST(d.pfsubs AS SIGNED) AS NPS,
    CAST(d.pfsubs AS SIGNED) AS Contribution, CAST(2 * d.pfsubs AS SIGNED) AS Total
  FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode JOIN P1 p ON p.TokenNo = c.TokenNo
    LEFT JOIN ControlMas o ON o.TOCode = c.TOCode LEFT JOIN DdoMas m ON m.DOCODE = c.DOCode AND m.TOCode = c.TOCode
  WHERE d.pftype = 'C' AND p.`date` BETWEEN STR_TO_DATE(`@Fromdate`, '%Y%m%d') AND STR_TO_DATE(`@Todate`, '%Y%m%d')
  ORDER BY c.TOCode, c.DOCode, c.TokenNo, d.BILLSLNO;
END //
DELIMITER ;

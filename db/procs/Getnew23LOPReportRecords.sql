DROP PROCEDURE IF EXISTS Getnew23LOPReportRecords;
DELIMITER //
CREATE PROCEDURE Getnew23LOPReportRecords(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The office's sub-account 23 pension heads of the period (commutation 102 and gratuity 104 heads come by group through
  -- Get23LOPCTRGCommRecords), one row per head; pgrp = pension category of the voucher + '00'.
  SELECT d.DPCode, CAST(p.TokenNo AS CHAR) AS lcno, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS TrDate, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS Voucherno, SUBSTRING(p.TokenNo, 5, 4) AS Tocode, CONCAT(IFNULL(b.Category, '99'), CASE SUBSTRING(d.DPCode, 7, 3) WHEN '102' THEN '09' WHEN '104' THEN '10' ELSE '00' END) AS pgrp,
    IFNULL(m.Descr1, '') AS Desc1, 'PEN' AS status, d.Amt AS amt, IFNULL(o.DODESC, '') AS Dodesc
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo LEFT JOIN PensionBr b ON b.TokenNo = p.TokenNo LEFT JOIN BudMini m ON m.MH_SM_MI = LEFT(d.DPCode, 9) LEFT JOIN DdoMas o ON o.DOCODE = p.DOCode
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND SUBSTRING(d.DPCode, 7, 3) NOT IN ('102', '104') AND IFNULL(n.SANo, p.SRSANo) = '23' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY Tocode, pgrp, p.TokenNo, d.OrderNo;
END //
DELIMITER ;

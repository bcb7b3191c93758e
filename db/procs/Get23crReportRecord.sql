DROP PROCEDURE IF EXISTS Get23crReportRecord;
DELIMITER //
CREATE PROCEDURE Get23crReportRecord(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- The period's sub-account 23 vouchers, one row per head, by pension group and token.
  SELECT d.DPCode, CAST(p.TokenNo AS CHAR) AS lcno, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS TrDate, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS Voucherno, SUBSTRING(p.TokenNo, 5, 4) AS Tocode, CONCAT(IFNULL(b.Category, '99'), CASE SUBSTRING(d.DPCode, 7, 3) WHEN '102' THEN '09' WHEN '104' THEN '10' ELSE '00' END) AS pgrp
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo LEFT JOIN PensionBr b ON b.TokenNo = p.TokenNo
  WHERE IFNULL(n.SANo, p.SRSANo) = '23' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY pgrp, p.TokenNo, d.OrderNo;
END //
DELIMITER ;

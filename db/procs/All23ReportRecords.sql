DROP PROCEDURE IF EXISTS All23ReportRecords;
DELIMITER //
CREATE PROCEDURE All23ReportRecords(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- The period's sub-account 23 heads with their disbursement column (PEN pension, COM commutation, DCR gratuity).
  SELECT d.DPCode, CAST(p.TokenNo AS CHAR) AS lcno, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS TrDate,
    CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS Vrno, SUBSTRING(p.TokenNo, 5, 4) AS Tocode, CONCAT(IFNULL(b.Category, '99'), CASE SUBSTRING(d.DPCode, 7, 3) WHEN '102' THEN '09' WHEN '104' THEN '10' ELSE '00' END) AS Pgroup, IFNULL(m.Descr1, '') AS Desc1,
    CASE SUBSTRING(d.DPCode, 7, 3) WHEN '102' THEN 'COM' WHEN '104' THEN 'DCR' ELSE 'PEN' END AS status, d.Amt AS amt
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo LEFT JOIN PensionBr b ON b.TokenNo = p.TokenNo LEFT JOIN BudMini m ON m.MH_SM_MI = LEFT(d.DPCode, 9)
  WHERE IFNULL(n.SANo, p.SRSANo) = '23' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  ORDER BY Pgroup, p.TokenNo, d.OrderNo;
END //
DELIMITER ;

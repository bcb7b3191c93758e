DROP PROCEDURE IF EXISTS Get23LOPCTRGCommRecords;
DELIMITER //
CREATE PROCEDURE Get23LOPCTRGCommRecords(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@code` VARCHAR(2))
BEGIN
  -- The period's sub-account 23 commutation (102, pgrp ..09) and gratuity (104, pgrp ..10) heads of one pension category.
  SELECT * FROM (SELECT d.DPCode, CAST(p.TokenNo AS CHAR) AS lcno, DATE_FORMAT(IFNULL(p.`date`, p.InputDate), '%d/%m/%Y') AS TrDate, CAST(IFNULL(p.VoucherNo, '') AS CHAR) AS Voucherno, SUBSTRING(p.TokenNo, 5, 4) AS Tocode, CONCAT(IFNULL(b.Category, '99'), CASE SUBSTRING(d.DPCode, 7, 3) WHEN '102' THEN '09' WHEN '104' THEN '10' ELSE '00' END) AS pgrp,
    IFNULL(m.Descr1, '') AS desc1, IFNULL(o.DODESC, '') AS Dodesc,
    IF(SUBSTRING(d.DPCode, 7, 3) = '102', 'COM', 'DCR') AS status, d.Amt AS Amt, d.OrderNo
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo LEFT JOIN PensionBr b ON b.TokenNo = p.TokenNo LEFT JOIN BudMini m ON m.MH_SM_MI = LEFT(d.DPCode, 9) LEFT JOIN DdoMas o ON o.DOCODE = p.DOCode
  WHERE SUBSTRING(d.DPCode, 7, 3) IN ('102', '104') AND IFNULL(b.Category, '99') = `@code` AND IFNULL(n.SANo, p.SRSANo) = '23' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) x
  ORDER BY pgrp, lcno, OrderNo;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Get7610NReceiptRecordsAm;
DELIMITER //
CREATE PROCEDURE Get7610NReceiptRecordsAm(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Loans recovered in the period to head 7610 per sub-account and loan head (ord = the head's place in Get7610HeadRecords).
  SELECT t.SANO AS sano, h.ord, h.`DESC` AS subject, CAST(SUM(t.amt) AS SIGNED) AS amt FROM (SELECT IFNULL(d.SANo, '') AS SANO, d.DPCode, IF(p.AMSign = '-', -1, 1) * d.Amt AS amt FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo WHERE d.DPCode LIKE '7610%' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    UNION ALL SELECT IFNULL(r.SANo, ''), d.DPCode, IF(r.AMSign = '-', -1, 1) * d.Amount FROM R2 d JOIN R1 r ON r.ChallanNo = d.ChallanNo WHERE d.DPCode LIKE '7610%' AND r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) t JOIN (SELECT MHCODE, `DESC`, ROW_NUMBER() OVER (ORDER BY MHCODE) AS ord FROM BudSub WHERE MHCODE LIKE '7610%') h ON h.MHCODE = LEFT(t.DPCode, 11) GROUP BY t.SANO, h.ord, h.`DESC` ORDER BY t.SANO, h.ord;
END //
DELIMITER ;

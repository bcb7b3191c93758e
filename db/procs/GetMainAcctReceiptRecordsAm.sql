DROP PROCEDURE IF EXISTS GetMainAcctReceiptRecordsAm;
DELIMITER //
CREATE PROCEDURE GetMainAcctReceiptRecordsAm(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@pt` INT, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Receipts of the period to the part's heads, per sub-account and DP code: challan heads (R2, R4) and the
  -- bills' deductions (P3) and cash recoveries (P4).
  SELECT SANO, DPCode AS dpcode, CAST(SUM(amt) AS SIGNED) AS gpay FROM (
    SELECT IFNULL(r.SANo, '') AS SANO, d.DPCode, IF(r.AMSign = '-', -1, 1) * d.Amount AS amt FROM R2 d JOIN R1 r ON r.ChallanNo = d.ChallanNo WHERE r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    UNION ALL SELECT IFNULL(r.SANo, ''), d.DPCode, IF(r.AMSign = '-', -1, 1) * d.Amount FROM R4 d JOIN R1 r ON r.ChallanNo = d.ChallanNo WHERE r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    UNION ALL SELECT IFNULL(d.SANo, ''), d.DPCode, IF(p.AMSign = '-', -1, 1) * d.Amt FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    UNION ALL SELECT IFNULL(NULLIF(d.SubAccountNo, ''), IFNULL(n.SANo, IFNULL(p.SRSANo, ''))), d.DPCode, IF(p.AMSign = '-', -1, 1) * d.Amt FROM P4 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) t
  WHERE CASE WHEN LEFT(DPCode, 4) = '8000' THEN 2 WHEN LEFT(DPCode, 1) = '8' THEN 3 ELSE 1 END = `@pt` GROUP BY SANO, DPCode ORDER BY SANO, dpcode;
END //
DELIMITER ;

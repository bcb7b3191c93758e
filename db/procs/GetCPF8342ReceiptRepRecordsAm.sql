DROP PROCEDURE IF EXISTS GetCPF8342ReceiptRepRecordsAm;
DELIMITER //
CREATE PROCEDURE GetCPF8342ReceiptRepRecordsAm(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Receipts of the period to head 8342 (deductions of bills, receipt challans), per sub-account.
  SELECT SANO, CAST(SUM(amt) AS SIGNED) AS Amount FROM (SELECT IFNULL(d.SANo, '') AS SANO, d.DPCode, IF(p.AMSign = '-', -1, 1) * d.Amt AS amt FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo WHERE d.DPCode LIKE '8342%' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
    UNION ALL SELECT IFNULL(r.SANo, ''), d.DPCode, IF(r.AMSign = '-', -1, 1) * d.Amount FROM R2 d JOIN R1 r ON r.ChallanNo = d.ChallanNo WHERE d.DPCode LIKE '8342%' AND r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) t GROUP BY SANO ORDER BY SANO;
END //
DELIMITER ;

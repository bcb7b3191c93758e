DROP PROCEDURE IF EXISTS GetDeductionBreakupforReconc;
DELIMITER //
CREATE PROCEDURE GetDeductionBreakupforReconc(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Deductions (P3) of the period's ordinary bills of the sub-account, by subject.
  SELECT IFNULL(r.Subject, d.DPCode) AS subject, SUM(d.Amt) AS amount FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
    LEFT JOIN (SELECT DPCode, MIN(Subject) AS Subject FROM RefP3 GROUP BY DPCode) r ON r.DPCode = d.DPCode
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND IFNULL(p.AMSign, '') = ''
  GROUP BY 1 ORDER BY 1;
END //
DELIMITER ;

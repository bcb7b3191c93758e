DROP PROCEDURE IF EXISTS Get7610BreakupAmtforReconc;
DELIMITER //
CREATE PROCEDURE Get7610BreakupAmtforReconc(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- Loan (7610) deductions of the period's ordinary bills of the sub-account, by subject.
  SELECT IFNULL(r.Subject, d.DPCode) AS subject, SUM(d.Amt) AS amt FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
    LEFT JOIN (SELECT DPCode, MIN(Subject) AS Subject FROM RefP3 GROUP BY DPCode) r ON r.DPCode = d.DPCode
  WHERE IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND IFNULL(p.AMSign, '') = '' AND LEFT(d.DPCode, 4) = '7610' GROUP BY 1;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS MGet7610BreakupAmtforReconc;
DELIMITER //
CREATE PROCEDURE MGet7610BreakupAmtforReconc(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- Deductions of the period's bills to the loan heads of 7610 (all offices).
  SELECT IFNULL((SELECT MIN(f.Subject) FROM RefP3 f WHERE f.DPCode = d.DPCode), IFNULL((SELECT b.`DESC` FROM BudSub b WHERE b.MHCODE = LEFT(d.DPCode, 11)), d.DPCode)) AS subject, CAST(SUM(IF(p.AMSign = '-', -1, 1) * d.Amt) AS SIGNED) AS amt FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo WHERE d.DPCode LIKE '7610%' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) GROUP BY subject;
END //
DELIMITER ;

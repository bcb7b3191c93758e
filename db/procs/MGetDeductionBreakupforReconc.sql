DROP PROCEDURE IF EXISTS MGetDeductionBreakupforReconc;
DELIMITER //
CREATE PROCEDURE MGetDeductionBreakupforReconc(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Deductions (P3) of the period's bills per deduction.
  SELECT IFNULL((SELECT MIN(f.Subject) FROM RefP3 f WHERE f.DPCode = d.DPCode), IFNULL((SELECT b.`DESC` FROM BudSub b WHERE b.MHCODE = LEFT(d.DPCode, 11)), d.DPCode)) AS subject, CAST(SUM(IF(p.AMSign = '-', -1, 1) * d.Amt) AS SIGNED) AS amount FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) GROUP BY subject ORDER BY subject;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetMainAcctDeductNP;
DELIMITER //
CREATE PROCEDURE GetMainAcctDeductNP(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@MHcode` VARCHAR(4), IN `@Sno` VARCHAR(3), IN `@part` VARCHAR(3), IN `@TOCode` VARCHAR(4))
BEGIN
  -- Deductions (P3) of the period's non-plan bills (10th DP code character NOT IN A-I) of the sub-account, major head and part.
  SELECT CAST(SUM(IF(p.AMSign = '-', -1, 1) * d.Amt) AS SIGNED) AS ded
  FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE LEFT(p.DPCode, 4) = `@MHcode` AND IFNULL(n.SANo, IFNULL(p.SRSANo, '')) = `@Sno` AND CASE WHEN LEFT(p.DPCode, 4) = '8000' THEN 2 WHEN LEFT(p.DPCode, 1) = '8' THEN 3 ELSE 1 END = `@part`
    AND UPPER(SUBSTRING(p.DPCode, 10, 1)) NOT IN ('A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I') AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`);
END //
DELIMITER ;

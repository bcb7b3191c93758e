DROP PROCEDURE IF EXISTS GetMainAcctPaymentNewAm;
DELIMITER //
CREATE PROCEDURE GetMainAcctPaymentNewAm(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@pt` INT, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Gross of the bills of the period charged to the part's heads (1 consolidated fund, 2 contingency fund 8000,
  -- 3 public account 8001-8999), per sub-account and DP code.
  SELECT IFNULL(n.SANo, IFNULL(p.SRSANo, '')) AS SANO, p.DPCode AS dpcode, CAST(SUM(IF(p.AMSign = '-', -1, 1) * p.GPay) AS SIGNED) AS gpay
  FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE CASE WHEN LEFT(p.DPCode, 4) = '8000' THEN 2 WHEN LEFT(p.DPCode, 1) = '8' THEN 3 ELSE 1 END = `@pt` AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY IFNULL(n.SANo, IFNULL(p.SRSANo, '')), p.DPCode ORDER BY SANO, dpcode;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetDataforLoanlistAbstract;
DELIMITER //
CREATE PROCEDURE GetDataforLoanlistAbstract(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The loan list's deductions summed by subject and AM sign, with the number of vouchers.
  SELECT IFNULL((SELECT MIN(r.Subject) FROM RefP3 r WHERE LEFT(r.DPCode, 11) = LEFT(d.DPCode, 11)), LEFT(d.DPCode, 11)) AS subject, IFNULL(p.AMSign, '') AS amsign, CAST(SUM(d.Amt) AS SIGNED) AS amt, CAST(COUNT(DISTINCT p.TokenNo) AS SIGNED) AS noofvouchers
  FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY 1, 2 ORDER BY 1, 2;
END //
DELIMITER ;

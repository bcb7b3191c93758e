DROP PROCEDURE IF EXISTS GetP2FundsAmtforConsAbstract;
DELIMITER //
CREATE PROCEDURE GetP2FundsAmtforConsAbstract(IN `@sano` NVARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- Deductions (P3) of the period's bills credited to the sub-account (P3.SANo), by major head, with the number of vouchers.
  SELECT LEFT(d.DPCode, 4) AS mhcode, CAST(SUM(d.Amt) AS SIGNED) AS gpay, CAST(COUNT(DISTINCT d.TokenNo) AS SIGNED) AS noofvouchers
  FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo
  WHERE d.SANo = `@sano` AND IFNULL(p.AMSign, '') = '' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY 1 ORDER BY 1;
END //
DELIMITER ;

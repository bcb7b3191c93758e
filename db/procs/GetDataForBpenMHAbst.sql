DROP PROCEDURE IF EXISTS GetDataForBpenMHAbst;
DELIMITER //
CREATE PROCEDURE GetDataForBpenMHAbst(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Pension and aid bills' (natures N, S) gross, deduction and vouchers in the period for the sub-account, by major head.
  SELECT LEFT(p.DPCode, 4) AS mhcode, CAST(SUM(p.GPay) AS SIGNED) AS gpay, CAST(SUM(IFNULL(p.Deduction, 0)) AS SIGNED) AS deduction,
    CAST(COUNT(*) AS SIGNED) AS noofvouchers
  FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo WHERE p.Nature IN ('N', 'S') AND IFNULL(p.AMSign, '') = '' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) GROUP BY 1 ORDER BY 1;
END //
DELIMITER ;

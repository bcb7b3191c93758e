DROP PROCEDURE IF EXISTS GetCRORFAforAcct1;
DELIMITER //
CREATE PROCEDURE GetCRORFAforAcct1(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@mhcode` VARCHAR(11), IN `@part` VARCHAR(1), IN `@TOcode` VARCHAR(4))
BEGIN
  -- CR (772), FA (492) and OR (773) deductions (P4) of the period's ordinary bills of the sub-account charged to the head.
  SELECT SUBSTRING(d.DPCode, 12, 3) AS dpcode, SUM(d.Amt) AS amt
  FROM P4 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOcode` AND IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.AMSign, '') = ''
    AND CAST(IFNULL(p.Part, 1) AS CHAR) = `@part` AND SUBSTRING(d.DPCode, 12, 3) IN ('772', '492', '773')
    AND LEFT(d.DPCode, 11) = `@mhcode`
    AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY 1 ORDER BY 1;
END //
DELIMITER ;

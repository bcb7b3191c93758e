DROP PROCEDURE IF EXISTS GetAMCRORFAforAcctfromp1p2p3p4;
DELIMITER //
CREATE PROCEDURE GetAMCRORFAforAcctfromp1p2p3p4(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@mhcode` VARCHAR(11), IN `@TOcode` VARCHAR(4))
BEGIN
  -- CR/FA/OR deductions of the period's AM bills of the sub-account charged to the head, with the AM sign.
  SELECT p.AMSign AS amsign, SUBSTRING(d.DPCode, 12, 3) AS dpcode, SUM(d.Amt) AS amt
  FROM P4 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOcode` AND IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.AMSign, '') <> ''
    AND SUBSTRING(d.DPCode, 12, 3) IN ('772', '492', '773')
    AND LEFT(d.DPCode, 11) = `@mhcode`
    AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY 1, 2 ORDER BY 2;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetAMDataforAcctfromP1P2P3P4;
DELIMITER //
CREATE PROCEDURE GetAMDataforAcctfromP1P2P3P4(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@mhcode` VARCHAR(11), IN `@TOcode` VARCHAR(4))
BEGIN
  -- Pay heads of the period's AM (amendment) bills of the sub-account under the head, with the AM sign.
  SELECT p.AMSign AS amsign, d.DPCode AS dpcode, p.Nature AS nature, SUM(d.Amt) AS amt
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOcode` AND IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.AMSign, '') <> ''
    AND LEFT(d.DPCode, 11) = `@mhcode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY p.AMSign, d.DPCode, p.Nature ORDER BY d.DPCode;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetBlist27CAbstract;
DELIMITER //
CREATE PROCEDURE GetBlist27CAbstract(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's sub-account 27C amounts per voucher head (p1dpcode), paid head and the sub-account they are settled in (srsano).
  SELECT LEFT(p.DPCode, 11) AS p1dpcode, LEFT(d.DPCode, 11) AS p2dpcode, IFNULL(p.SRSANo, '') AS srsano, CAST(SUM(d.Amt) AS SIGNED) AS amt
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE IFNULL(p.AMSign, '') = '' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = '27C' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY 1, 2, 3 ORDER BY 1, 2, 3;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetBlist27CAbstract1;
DELIMITER //
CREATE PROCEDURE GetBlist27CAbstract1(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's sub-account 27C amounts per head and drawing officer.
  SELECT LEFT(d.DPCode, 11) AS DPCode, p.DOCode AS docode, CAST(SUM(d.Amt) AS SIGNED) AS amt
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE IFNULL(p.AMSign, '') = '' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = '27C' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY 1, 2 ORDER BY 1, 2;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetAM_Blist27CAbstract;
DELIMITER //
CREATE PROCEDURE GetAM_Blist27CAbstract(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@mhcode` VARCHAR(11), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The period's 27C amendments (+/-) of one head settled in the sub-account.
  SELECT p.AMSign AS amsign, d.Amt AS amt, LEFT(p.DPCode, 11) AS p1dpcode, LEFT(d.DPCode, 11) AS p2dpcode
  FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE IFNULL(p.AMSign, '') <> '' AND IFNULL(p.SRSANo, '') = `@SANo` AND LEFT(d.DPCode, 11) = `@mhcode` AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = '27C' AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`);
END //
DELIMITER ;

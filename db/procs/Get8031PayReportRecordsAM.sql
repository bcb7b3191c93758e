DROP PROCEDURE IF EXISTS Get8031PayReportRecordsAM;
DELIMITER //
CREATE PROCEDURE Get8031PayReportRecordsAM(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Payments of the period from head 8031 (deposits), per head with its description.
  SELECT IFNULL(b.`DESC`, LEFT(t.DPCode, 11)) AS subject, CAST(SUM(t.amt) AS SIGNED) AS total FROM (SELECT IFNULL(n.SANo, IFNULL(p.SRSANo, '')) AS SANO, p.DPCode, IF(p.AMSign = '-', -1, 1) * p.GPay AS amt FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo WHERE p.DPCode LIKE '8031%' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) t LEFT JOIN BudSub b ON b.MHCODE = LEFT(t.DPCode, 11) GROUP BY LEFT(t.DPCode, 11), b.`DESC` ORDER BY LEFT(t.DPCode, 11);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Get7610PayRecordsAm;
DELIMITER //
CREATE PROCEDURE Get7610PayRecordsAm(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Loans paid in the period from head 7610 per sub-account and loan head (ord = the head's place in Get7610HeadRecords).
  SELECT t.SANO AS sano, h.ord, h.`DESC` AS subject, CAST(SUM(t.amt) AS SIGNED) AS amt FROM (SELECT IFNULL(n.SANo, IFNULL(p.SRSANo, '')) AS SANO, p.DPCode, IF(p.AMSign = '-', -1, 1) * p.GPay AS amt FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo WHERE p.DPCode LIKE '7610%' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) t JOIN (SELECT MHCODE, `DESC`, ROW_NUMBER() OVER (ORDER BY MHCODE) AS ord FROM BudSub WHERE MHCODE LIKE '7610%') h ON h.MHCODE = LEFT(t.DPCode, 11) GROUP BY t.SANO, h.ord, h.`DESC` ORDER BY t.SANO, h.ord;
END //
DELIMITER ;

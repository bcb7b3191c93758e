DROP PROCEDURE IF EXISTS GetMHCodeforMHAbst;
DELIMITER //
CREATE PROCEDURE GetMHCodeforMHAbst(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Major heads of the period's bills of the sub-account.
  SELECT DISTINCT LEFT(p.DPCode, 4) AS mhcode FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo WHERE IFNULL(p.AMSign, '') = '' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@SANo` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) ORDER BY 1;
END //
DELIMITER ;

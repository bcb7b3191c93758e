DROP PROCEDURE IF EXISTS GetTotalAmtforReconc04;
DELIMITER //
CREATE PROCEDURE GetTotalAmtforReconc04(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Total of the pay heads (P2) of the period's ordinary bills of the sub-account, as in the treasury account.
  SELECT CAST(IFNULL(SUM(d.Amt), 0) AS SIGNED) AS amt FROM P2 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND IFNULL(p.AMSign, '') = '';
END //
DELIMITER ;

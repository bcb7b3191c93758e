DROP PROCEDURE IF EXISTS GetRefundAmountforReconc;
DELIMITER //
CREATE PROCEDURE GetRefundAmountforReconc(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Gross of the period's refund bills (nature R) of the sub-account.
  SELECT CAST(IFNULL(SUM(p.GPay), 0) AS SIGNED) FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND p.Nature = 'R';
END //
DELIMITER ;

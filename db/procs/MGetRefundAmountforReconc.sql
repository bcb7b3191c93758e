DROP PROCEDURE IF EXISTS MGetRefundAmountforReconc;
DELIMITER //
CREATE PROCEDURE MGetRefundAmountforReconc(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Gross of the period's refund bills (nature U).
  SELECT CAST(IFNULL(SUM(IF(p.AMSign = '-', -1, 1) * p.GPay), 0) AS SIGNED) FROM P1 p WHERE p.Nature = 'U' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS MGetTotalAmountforReconc;
DELIMITER //
CREATE PROCEDURE MGetTotalAmountforReconc(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Gross of the period's bills as per the treasury account.
  SELECT CAST(SUM(IF(p.AMSign = '-', -1, 1) * p.GPay) AS SIGNED) AS amt FROM P1 p WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`);
END //
DELIMITER ;

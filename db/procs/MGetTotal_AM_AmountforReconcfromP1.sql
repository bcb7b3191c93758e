DROP PROCEDURE IF EXISTS MGetTotal_AM_AmountforReconcfromP1;
DELIMITER //
CREATE PROCEDURE MGetTotal_AM_AmountforReconcfromP1(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Gross of the period's AM bills (P1 with an AM sign) per sign.
  SELECT p.AMSign AS amsign, CAST(SUM(p.GPay) AS SIGNED) AS amt FROM P1 p WHERE IFNULL(p.AMSign, '') IN ('+', '-') AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) GROUP BY p.AMSign;
END //
DELIMITER ;

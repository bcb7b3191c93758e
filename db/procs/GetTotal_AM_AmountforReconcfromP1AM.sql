DROP PROCEDURE IF EXISTS GetTotal_AM_AmountforReconcfromP1AM;
DELIMITER //
CREATE PROCEDURE GetTotal_AM_AmountforReconcfromP1AM(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- Gross of the period's AM bills of the sub-account, by AM sign.
  SELECT p.AMSign AS amsign, SUM(p.GPay) AS amt FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo WHERE IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND IFNULL(p.AMSign, '') <> '' GROUP BY p.AMSign;
END //
DELIMITER ;

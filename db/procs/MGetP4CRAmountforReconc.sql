DROP PROCEDURE IF EXISTS MGetP4CRAmountforReconc;
DELIMITER //
CREATE PROCEDURE MGetP4CRAmountforReconc(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The cash recoveries (P4 nature C) of the period's bills.
  SELECT CAST(IFNULL(SUM(IF(p.AMSign = '-', -1, 1) * d.Amt), 0) AS SIGNED) FROM P4 d JOIN P1 p ON p.TokenNo = d.TokenNo WHERE d.Nature = 'C' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`);
END //
DELIMITER ;

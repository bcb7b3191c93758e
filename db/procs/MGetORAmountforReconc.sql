DROP PROCEDURE IF EXISTS MGetORAmountforReconc;
DELIMITER //
CREATE PROCEDURE MGetORAmountforReconc(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The other recoveries (OR) (P4 nature O) of the period's bills.
  SELECT CAST(IFNULL(SUM(IF(p.AMSign = '-', -1, 1) * d.Amt), 0) AS SIGNED) FROM P4 d JOIN P1 p ON p.TokenNo = d.TokenNo WHERE d.Nature = 'O' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`);
END //
DELIMITER ;

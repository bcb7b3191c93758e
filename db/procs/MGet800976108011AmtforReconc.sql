DROP PROCEDURE IF EXISTS MGet800976108011AmtforReconc;
DELIMITER //
CREATE PROCEDURE MGet800976108011AmtforReconc(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME)
BEGIN
  -- Deductions of the period's bills to 8009, 7610 and 8011, per major head (all offices).
  SELECT LEFT(d.DPCode, 4) AS mhcode, CAST(SUM(IF(p.AMSign = '-', -1, 1) * d.Amt) AS SIGNED) AS amt FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo WHERE LEFT(d.DPCode, 4) IN ('8009', '7610', '8011') AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) GROUP BY LEFT(d.DPCode, 4);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetTotalDeductReport;
DELIMITER //
CREATE PROCEDURE GetTotalDeductReport(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Deductions (P3) of the bills keyed in the period, per sub-account.
  SELECT IFNULL(d.SANo, '') AS SANO, CAST(SUM(IF(p.AMSign = '-', -d.Amt, d.Amt)) AS SIGNED) AS amount
  FROM P3 d JOIN P1 p ON p.TokenNo = d.TokenNo
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY IFNULL(d.SANo, '') ORDER BY SANO;
END //
DELIMITER ;

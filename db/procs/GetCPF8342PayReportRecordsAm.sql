DROP PROCEDURE IF EXISTS GetCPF8342PayReportRecordsAm;
DELIMITER //
CREATE PROCEDURE GetCPF8342PayReportRecordsAm(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Payments of the period from head 8342 (contributory provident fund), per sub-account.
  SELECT SANO, CAST(SUM(amt) AS SIGNED) AS Amount FROM (SELECT IFNULL(n.SANo, IFNULL(p.SRSANo, '')) AS SANO, p.DPCode, IF(p.AMSign = '-', -1, 1) * p.GPay AS amt FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo WHERE p.DPCode LIKE '8342%' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) t GROUP BY SANO ORDER BY SANO;
END //
DELIMITER ;

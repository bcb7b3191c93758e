DROP PROCEDURE IF EXISTS GetTotalRefundReport;
DELIMITER //
CREATE PROCEDURE GetTotalRefundReport(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Refund bills (nature U) keyed in the period, gross per sub-account.
  SELECT IFNULL(n.SANo, IFNULL(p.SRSANo, '')) AS SANO, CAST(SUM(IF(p.AMSign = '-', -p.GPay, p.GPay)) AS SIGNED) AS amount
  FROM P1 p LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE p.Nature = 'U' AND SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)
  GROUP BY IFNULL(n.SANo, IFNULL(p.SRSANo, '')) ORDER BY SANO;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetReciept2AbstractReport;
DELIMITER //
CREATE PROCEDURE GetReciept2AbstractReport(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Receipt heads (R2) of the period's ordinary challans of the sub-account, summed by 11-digit head (am "1" ordinary, "2" AM).
  SELECT LEFT(d.DPCode, 11) AS dpcode, CAST(SUM(d.Amount) AS SIGNED) AS Amount, IF(IFNULL(r.AMSign, '') = '', '1', '2') AS am, `@SANo` AS sano
  FROM R2 d JOIN R1 r ON r.ChallanNo = d.ChallanNo
  WHERE r.TOCode = `@TOCode` AND IFNULL(NULLIF(r.SANo, ''), r.SubAccountNo) = `@SANo` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND IFNULL(r.AMSign, '') = ''
  GROUP BY 1, 3 ORDER BY 1, 3;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetFAAmountforReconcAM;
DELIMITER //
CREATE PROCEDURE GetFAAmountforReconcAM(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Sum of the festival advance recoveries (P4 492) of the period's AM bills of the sub-account.
  SELECT CAST(IFNULL(SUM(d.Amt), 0) AS SIGNED) FROM P4 d JOIN P1 p ON p.TokenNo = d.TokenNo LEFT JOIN CN n ON n.TokenNo = p.TokenNo
  WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(n.SANo, p.SRSANo) = `@sano` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND IFNULL(p.AMSign, '') <> '' AND SUBSTRING(d.DPCode, 12, 3) = '492';
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetRBDRecords;
DELIMITER //
CREATE PROCEDURE GetRBDRecords(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Reserve bank deposit: net paid on the period's bills and net received on its challans.
  SELECT (SELECT CAST(IFNULL(SUM(IF(p.AMSign = '-', -1, 1) * p.NPay), 0) AS SIGNED) FROM P1 p WHERE SUBSTRING(p.TokenNo, 5, 4) = `@TOCode` AND IFNULL(p.`date`, DATE(p.InputDate)) BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) AS paynet,
    (SELECT CAST(IFNULL(SUM(IF(r.AMSign = '-', -1, 1) * r.NPay), 0) AS SIGNED) FROM R1 r WHERE r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`)) AS Recnet;
END //
DELIMITER ;

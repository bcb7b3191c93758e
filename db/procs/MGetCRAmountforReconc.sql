DROP PROCEDURE IF EXISTS MGetCRAmountforReconc;
DELIMITER //
CREATE PROCEDURE MGetCRAmountforReconc(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Amount of the period's CR challans (R1 nature C).
  SELECT CAST(IFNULL(SUM(IF(r.AMSign = '-', -1, 1) * r.GPay), 0) AS SIGNED) FROM R1 r WHERE r.Nature = 'C' AND r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`);
END //
DELIMITER ;

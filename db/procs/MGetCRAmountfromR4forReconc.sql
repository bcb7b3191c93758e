DROP PROCEDURE IF EXISTS MGetCRAmountfromR4forReconc;
DELIMITER //
CREATE PROCEDURE MGetCRAmountfromR4forReconc(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The heads (R4) of the period's CR challans.
  SELECT CAST(IFNULL(SUM(IF(r.AMSign = '-', -1, 1) * d.Amount), 0) AS SIGNED) FROM R4 d JOIN R1 r ON r.ChallanNo = d.ChallanNo WHERE r.Nature = 'C' AND r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`);
END //
DELIMITER ;

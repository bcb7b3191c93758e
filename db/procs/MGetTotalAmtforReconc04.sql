DROP PROCEDURE IF EXISTS MGetTotalAmtforReconc04;
DELIMITER //
CREATE PROCEDURE MGetTotalAmtforReconc04(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Stamp deductions (R3) of the period's receipt challans.
  SELECT CAST(IFNULL(SUM(IF(r.AMSign = '-', -1, 1) * d.Amount), 0) AS SIGNED) AS amt FROM R3 d JOIN R1 r ON r.ChallanNo = d.ChallanNo WHERE r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`);
END //
DELIMITER ;

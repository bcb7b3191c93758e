DROP PROCEDURE IF EXISTS GetCRAmountfromR4forReconc;
DELIMITER //
CREATE PROCEDURE GetCRAmountfromR4forReconc(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Cash recoveries paid in by challans (R4) of the sub-account in the period.
  SELECT CAST(IFNULL(SUM(d.Amount), 0) AS SIGNED) FROM R4 d JOIN R1 r ON r.ChallanNo = d.ChallanNo
  WHERE r.Nature = 'C' AND r.TOCode = `@TOCode` AND IFNULL(NULLIF(r.SANo, ''), r.SubAccountNo) = `@sano`
    AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND IFNULL(r.AMSign, '') = '';
END //
DELIMITER ;

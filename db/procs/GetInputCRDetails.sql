DROP PROCEDURE IF EXISTS GetInputCRDetails;
DELIMITER //
CREATE PROCEDURE GetInputCRDetails(IN `@dateTr` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- The CR challans of the day (R1 nature C) with their heads (R4).
  SELECT R1.ChallanNo, R1.DOCode, R4.DPCode, R4.SlNo, R4.Amount, IFNULL(R4.Remarks, '') AS remarks, IFNULL(R1.Remitter, '') AS remitter
  FROM R1 JOIN R4 ON R4.ChallanNo = R1.ChallanNo
  WHERE R1.Nature = 'C' AND DATE(R1.InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(R1.ChallanNo, 5, 4) = `@Stocode`)
  ORDER BY LEFT(R4.DPCode, 4), R1.ChallanNo, R4.SlNo;
END //
DELIMITER ;

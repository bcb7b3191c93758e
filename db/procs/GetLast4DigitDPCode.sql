DROP PROCEDURE IF EXISTS GetLast4DigitDPCode;
DELIMITER //
CREATE PROCEDURE GetLast4DigitDPCode(IN `@BillType` VARCHAR(6), IN `@DOCode` VARCHAR(5), IN `@DPCode` VARCHAR(50), IN `@TOCode` VARCHAR(4))
BEGIN
  -- Detailed-head part (characters 12-15) of the DO's DP codes under the head of the given DP code.
  SELECT DISTINCT SUBSTRING(d.dpcode, 12, 4) AS dpcode
  FROM DPCodeMas d JOIN BillTypeMas b ON b.BillType = `@BillType` AND d.BillType = b.BillNature
  WHERE d.docode = `@DOCode` AND d.TOCode = `@TOCode` AND LEFT(d.dpcode, 11) = LEFT(`@DPCode`, 11)
  ORDER BY dpcode;
END //
DELIMITER ;

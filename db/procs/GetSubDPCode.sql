DROP PROCEDURE IF EXISTS GetSubDPCode;
DELIMITER //
CREATE PROCEDURE GetSubDPCode(IN `@BillType` VARCHAR(6), IN `@DOCode` VARCHAR(5), IN `@DPCode` VARCHAR(50), IN `@TOCode` VARCHAR(4))
BEGIN
  -- Detailed-head part (characters 12-15) of the DO's DP codes under the chosen 11-character head.
  SELECT DISTINCT SUBSTRING(d.dpcode, 12, 4) AS DPCode
  FROM DPCodeMas d JOIN BillTypeMas b ON b.BillType = `@BillType` AND d.BillType = b.BillNature
  WHERE d.docode = `@DOCode` AND d.TOCode = `@TOCode` AND LEFT(d.dpcode, 11) = `@DPCode`
  ORDER BY DPCode;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetDOCode_DPCode;
DELIMITER //
CREATE PROCEDURE GetDOCode_DPCode(IN `@BillType` VARCHAR(6), IN `@DOCode` VARCHAR(5), IN `@TOCode` VARCHAR(4))
BEGIN
  -- Heads (first 11 characters of the DP code) mapped to the DO for the bill type's nature.
  SELECT DISTINCT LEFT(d.dpcode, 11) AS DPCode
  FROM DPCodeMas d JOIN BillTypeMas b ON b.BillType = `@BillType` AND d.BillType = b.BillNature
  WHERE d.docode = `@DOCode` AND d.TOCode = `@TOCode`
  ORDER BY DPCode;
END //
DELIMITER ;

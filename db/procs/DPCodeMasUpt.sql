DROP PROCEDURE IF EXISTS DPCodeMasUpt;
DELIMITER //
CREATE PROCEDURE DPCodeMasUpt(`@docode` VARCHAR(5), `@dpcode` VARCHAR(15), `@BillType` CHAR(2), `@TOCode` CHAR(4))
BEGIN
  UPDATE IGNORE DPCodeMas SET BillType = TRIM(`@BillType`) WHERE docode = `@docode` AND dpcode = `@dpcode` AND TOCode = `@TOCode`;
END //
DELIMITER ;

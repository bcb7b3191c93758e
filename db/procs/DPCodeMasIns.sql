DROP PROCEDURE IF EXISTS DPCodeMasIns;
DELIMITER //
CREATE PROCEDURE DPCodeMasIns(`@docode` VARCHAR(5), `@dpcode` VARCHAR(15), `@BillType` CHAR(2), `@TOCode` CHAR(4))
BEGIN
  INSERT IGNORE INTO DPCodeMas (docode, dpcode, BillType, TOCode) VALUES (`@docode`, `@dpcode`, TRIM(`@BillType`), `@TOCode`);
END //
DELIMITER ;

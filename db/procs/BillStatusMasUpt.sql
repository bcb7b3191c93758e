DROP PROCEDURE IF EXISTS BillStatusMasUpt;
DELIMITER //
CREATE PROCEDURE BillStatusMasUpt(`@BillStatus` TINYINT UNSIGNED, `@BillStatusDesc` VARCHAR(50))
BEGIN
  UPDATE BillStatusMas SET BillStatusDesc = `@BillStatusDesc` WHERE BillStatus = `@BillStatus`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS BillStatusMasIns;
DELIMITER //
CREATE PROCEDURE BillStatusMasIns(`@BillStatus` TINYINT UNSIGNED, `@BillStatusDesc` VARCHAR(50))
BEGIN
  INSERT INTO BillStatusMas (BillStatus, BillStatusDesc) VALUES (`@BillStatus`, `@BillStatusDesc`);
END //
DELIMITER ;

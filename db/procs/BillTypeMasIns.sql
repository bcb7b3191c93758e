DROP PROCEDURE IF EXISTS BillTypeMasIns;
DELIMITER //
CREATE PROCEDURE BillTypeMasIns(`@BillType` VARCHAR(6), `@BillDesc` VARCHAR(30), `@FormNo` VARCHAR(6), `@Budget` CHAR(1), `@FormCategory` TINYINT UNSIGNED, `@FormUrl` VARCHAR(100), `@InputUrl` VARCHAR(100), `@BillNature` VARCHAR(1), `@NATR` VARCHAR(10))
BEGIN
  INSERT INTO BillTypeMas (BillType, BillDesc, FormNo, Budget, FormCategory, FormUrl, InputUrl, BillNature, NATR)
  VALUES (`@BillType`, `@BillDesc`, `@FormNo`, `@Budget`, `@FormCategory`, `@FormUrl`, `@InputUrl`, `@BillNature`, `@NATR`);
END //
DELIMITER ;

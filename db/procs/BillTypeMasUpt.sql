DROP PROCEDURE IF EXISTS BillTypeMasUpt;
DELIMITER //
CREATE PROCEDURE BillTypeMasUpt(`@BillType` VARCHAR(6), `@BillDesc` VARCHAR(30), `@FormNo` VARCHAR(6), `@Budget` CHAR(1), `@FormCategory` TINYINT UNSIGNED, `@FormUrl` VARCHAR(100), `@InputUrl` VARCHAR(100), `@BillNature` VARCHAR(1), `@NATR` VARCHAR(10))
BEGIN
  UPDATE BillTypeMas SET BillDesc = `@BillDesc`, FormNo = `@FormNo`, Budget = `@Budget`, FormCategory = `@FormCategory`,
    FormUrl = `@FormUrl`, InputUrl = `@InputUrl`, BillNature = `@BillNature`, NATR = `@NATR`
  WHERE BillType = `@BillType`;
END //
DELIMITER ;

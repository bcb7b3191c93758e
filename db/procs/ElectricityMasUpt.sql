DROP PROCEDURE IF EXISTS ElectricityMasUpt;
DELIMITER //
CREATE PROCEDURE ElectricityMasUpt(`@DOCode` VARCHAR(5), `@OfficeCode` VARCHAR(11), `@OfficeName` VARCHAR(50), `@OfficeAdd1` VARCHAR(50), `@OfficeAdd2` VARCHAR(50), `@OfficeAdd3` VARCHAR(50), `@MeterNo` VARCHAR(10), `@ServiceConnNo` VARCHAR(50), `@dept` VARCHAR(4), `@TOCode` VARCHAR(4))
BEGIN
  UPDATE ElectricityMas SET OfficeName = `@OfficeName`, OfficeAdd1 = `@OfficeAdd1`, OfficeAdd2 = `@OfficeAdd2`, OfficeAdd3 = `@OfficeAdd3`,
    ServiceConnNo = `@ServiceConnNo`, dept = `@dept`
  WHERE DOCode = `@DOCode` AND OfficeCode = `@OfficeCode` AND MeterNo = `@MeterNo` AND TOCode = `@TOCode`;
END //
DELIMITER ;

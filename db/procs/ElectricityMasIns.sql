DROP PROCEDURE IF EXISTS ElectricityMasIns;
DELIMITER //
CREATE PROCEDURE ElectricityMasIns(`@DOCode` VARCHAR(5), `@OfficeCode` VARCHAR(11), `@OfficeName` VARCHAR(50), `@OfficeAdd1` VARCHAR(50), `@OfficeAdd2` VARCHAR(50), `@OfficeAdd3` VARCHAR(50), `@MeterNo` VARCHAR(10), `@ServiceConnNo` VARCHAR(50), `@dept` VARCHAR(4), `@TOCode` VARCHAR(4))
BEGIN
  INSERT INTO ElectricityMas (DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo, ServiceConnNo, dept, TOCode)
  VALUES (`@DOCode`, `@OfficeCode`, `@OfficeName`, `@OfficeAdd1`, `@OfficeAdd2`, `@OfficeAdd3`, `@MeterNo`, `@ServiceConnNo`, `@dept`, `@TOCode`);
END //
DELIMITER ;

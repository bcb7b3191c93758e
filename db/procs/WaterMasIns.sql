DROP PROCEDURE IF EXISTS WaterMasIns;
DELIMITER //
CREATE PROCEDURE WaterMasIns(`@DoCode` VARCHAR(5), `@OfficeCode` VARCHAR(11), `@OfficeName` VARCHAR(50), `@OfficeAdd1` VARCHAR(50), `@OfficeAdd2` VARCHAR(50), `@OfficeAdd3` VARCHAR(50), `@MeterNo` VARCHAR(10), `@dept` VARCHAR(4), `@TOCode` VARCHAR(4))
BEGIN
  INSERT INTO WaterMas (DoCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo, dept, TOCode)
  VALUES (`@DoCode`, `@OfficeCode`, `@OfficeName`, `@OfficeAdd1`, `@OfficeAdd2`, `@OfficeAdd3`, `@MeterNo`, `@dept`, `@TOCode`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS WaterMasUpt;
DELIMITER //
CREATE PROCEDURE WaterMasUpt(`@DoCode` VARCHAR(5), `@OfficeCode` VARCHAR(11), `@OfficeName` VARCHAR(50), `@OfficeAdd1` VARCHAR(50), `@OfficeAdd2` VARCHAR(50), `@OfficeAdd3` VARCHAR(50), `@MeterNo` VARCHAR(10), `@dept` VARCHAR(4), `@TOCode` VARCHAR(4))
BEGIN
  UPDATE WaterMas SET OfficeName = `@OfficeName`, OfficeAdd1 = `@OfficeAdd1`, OfficeAdd2 = `@OfficeAdd2`, OfficeAdd3 = `@OfficeAdd3`, dept = `@dept`
  WHERE DoCode = `@DoCode` AND OfficeCode = `@OfficeCode` AND MeterNo = `@MeterNo` AND TOCode = `@TOCode`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS WaterMasDel;
DELIMITER //
CREATE PROCEDURE WaterMasDel(`@DOCode` VARCHAR(5), `@OfficeCode` VARCHAR(11), `@MeterNo` VARCHAR(10), `@TOCode` VARCHAR(4))
BEGIN
  DELETE FROM WaterMas WHERE DoCode = `@DOCode` AND OfficeCode = `@OfficeCode` AND MeterNo = `@MeterNo` AND TOCode = `@TOCode`;
END //
DELIMITER ;

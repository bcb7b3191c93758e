DROP PROCEDURE IF EXISTS WaterMasGet;
DELIMITER //
CREATE PROCEDURE WaterMasGet(`@TOCode` VARCHAR(4))
BEGIN
  SELECT DoCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo, dept, TOCode FROM WaterMas WHERE TOCode = `@TOCode` ORDER BY DoCode, OfficeCode;
END //
DELIMITER ;

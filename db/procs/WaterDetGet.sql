DROP PROCEDURE IF EXISTS WaterDetGet;
DELIMITER //
CREATE PROCEDURE WaterDetGet(`@DoCode` VARCHAR(5), `@TOCode` VARCHAR(4))
BEGIN
  SELECT DoCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo, dept, TOCode FROM WaterMas WHERE TOCode = `@TOCode` AND DoCode = `@DoCode` ORDER BY OfficeCode;
END //
DELIMITER ;

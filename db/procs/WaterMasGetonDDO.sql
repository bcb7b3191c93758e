DROP PROCEDURE IF EXISTS WaterMasGetonDDO;
DELIMITER //
CREATE PROCEDURE WaterMasGetonDDO(`@TOCode` VARCHAR(4), `@DOCode` VARCHAR(5))
BEGIN
  SELECT DoCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo, dept, TOCode FROM WaterMas WHERE TOCode = `@TOCode` AND DoCode = `@DOCode` ORDER BY OfficeCode;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS ElectricityMasGetOnDDO;
DELIMITER //
CREATE PROCEDURE ElectricityMasGetOnDDO(`@TOCode` VARCHAR(4), `@DOCode` VARCHAR(5))
BEGIN
  SELECT DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo, ServiceConnNo, dept, TOCode FROM ElectricityMas WHERE TOCode = `@TOCode` AND DOCode = `@DOCode` ORDER BY OfficeCode;
END //
DELIMITER ;

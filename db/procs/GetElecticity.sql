DROP PROCEDURE IF EXISTS GetElecticity;
DELIMITER //
CREATE PROCEDURE GetElecticity(`@DOCode` VARCHAR(5), `@TOCode` VARCHAR(4))
BEGIN
  SELECT DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo, ServiceConnNo, dept, TOCode FROM ElectricityMas WHERE TOCode = `@TOCode` AND DOCode = `@DOCode` ORDER BY OfficeCode;
END //
DELIMITER ;

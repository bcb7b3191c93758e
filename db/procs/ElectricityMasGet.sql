DROP PROCEDURE IF EXISTS ElectricityMasGet;
DELIMITER //
CREATE PROCEDURE ElectricityMasGet(`@TOCode` VARCHAR(4))
BEGIN
  SELECT DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo, ServiceConnNo, dept, TOCode FROM ElectricityMas WHERE TOCode = `@TOCode` ORDER BY DOCode, OfficeCode;
END //
DELIMITER ;

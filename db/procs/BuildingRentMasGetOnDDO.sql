DROP PROCEDURE IF EXISTS BuildingRentMasGetOnDDO;
DELIMITER //
CREATE PROCEDURE BuildingRentMasGetOnDDO(`@TOCode` VARCHAR(4), `@DOCode` VARCHAR(5))
BEGIN
  SELECT DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, Sqft, Rent, It, PeriodFrom, PeriodTo, TOCode FROM BuildingRentMas WHERE TOCode = `@TOCode` AND DOCode = `@DOCode` ORDER BY OfficeCode;
END //
DELIMITER ;

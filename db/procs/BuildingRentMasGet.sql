DROP PROCEDURE IF EXISTS BuildingRentMasGet;
DELIMITER //
CREATE PROCEDURE BuildingRentMasGet(`@TOCode` VARCHAR(4))
BEGIN
  SELECT DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, Sqft, Rent, It, PeriodFrom, PeriodTo, TOCode FROM BuildingRentMas WHERE TOCode = `@TOCode` ORDER BY DOCode, OfficeCode;
END //
DELIMITER ;

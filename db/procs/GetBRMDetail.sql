DROP PROCEDURE IF EXISTS GetBRMDetail;
DELIMITER //
CREATE PROCEDURE GetBRMDetail(`@DOCode` VARCHAR(5), `@TOCode` VARCHAR(4))
BEGIN
  SELECT DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, Sqft, Rent, It, PeriodFrom, PeriodTo, TOCode FROM BuildingRentMas WHERE TOCode = `@TOCode` AND DOCode = `@DOCode` ORDER BY OfficeCode;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS BuildingRentMasIns;
DELIMITER //
CREATE PROCEDURE BuildingRentMasIns(`@DOCode` VARCHAR(5), `@OfficeCode` VARCHAR(11), `@OfficeName` VARCHAR(50), `@OfficeAdd1` VARCHAR(50), `@OfficeAdd2` VARCHAR(50), `@OfficeAdd3` VARCHAR(50), `@Sqft` DECIMAL(10,2), `@Rent` INT, `@It` INT, `@PeriodFrom` VARCHAR(10), `@PeriodTo` VARCHAR(10), `@TOCode` VARCHAR(4))
BEGIN
  INSERT INTO BuildingRentMas (DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, Sqft, Rent, It, PeriodFrom, PeriodTo, TOCode)
  VALUES (`@DOCode`, `@OfficeCode`, `@OfficeName`, `@OfficeAdd1`, `@OfficeAdd2`, `@OfficeAdd3`, `@Sqft`, `@Rent`, `@It`, `@PeriodFrom`, `@PeriodTo`, `@TOCode`);
END //
DELIMITER ;

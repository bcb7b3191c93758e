DROP PROCEDURE IF EXISTS BuildingRentMasUpt;
DELIMITER //
CREATE PROCEDURE BuildingRentMasUpt(`@DOCode` VARCHAR(5), `@OfficeCode` VARCHAR(11), `@OfficeName` VARCHAR(50), `@OfficeAdd1` VARCHAR(50), `@OfficeAdd2` VARCHAR(50), `@OfficeAdd3` VARCHAR(50), `@Sqft` DECIMAL(10,2), `@Rent` INT, `@It` INT, `@PeriodFrom` VARCHAR(10), `@PeriodTo` VARCHAR(10), `@TOCode` VARCHAR(4))
BEGIN
  UPDATE BuildingRentMas SET OfficeName = `@OfficeName`, OfficeAdd1 = `@OfficeAdd1`, OfficeAdd2 = `@OfficeAdd2`, OfficeAdd3 = `@OfficeAdd3`,
    Sqft = `@Sqft`, Rent = `@Rent`, It = `@It`, PeriodFrom = `@PeriodFrom`, PeriodTo = `@PeriodTo`
  WHERE DOCode = `@DOCode` AND OfficeCode = `@OfficeCode` AND TOCode = `@TOCode`;
END //
DELIMITER ;

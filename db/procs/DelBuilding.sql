DROP PROCEDURE IF EXISTS DelBuilding;
DELIMITER //
CREATE PROCEDURE DelBuilding(`@DOCode` VARCHAR(5), `@OfficeCode` VARCHAR(11), `@TOCode` VARCHAR(4))
BEGIN
  DELETE FROM BuildingRentMas WHERE DOCode = `@DOCode` AND OfficeCode = `@OfficeCode` AND TOCode = `@TOCode`;
END //
DELIMITER ;

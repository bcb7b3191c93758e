DROP PROCEDURE IF EXISTS fnGetMaxSNoBuilding;
DELIMITER //
CREATE PROCEDURE fnGetMaxSNoBuilding(`@DOCode` VARCHAR(5), `@TOCode` VARCHAR(4), `@TableName` VARCHAR(25))
BEGIN
  -- the next office serial of the DO in the register
  SET @__ret = (SELECT IFNULL(MAX(CAST(OfficeCode AS UNSIGNED)), 0) + 1 FROM BuildingRentMas WHERE DOCode = `@DOCode` AND TOCode = `@TOCode`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS fnGetMaxSNoElectricity;
DELIMITER //
CREATE PROCEDURE fnGetMaxSNoElectricity(`@DOCode` VARCHAR(5), `@TOCode` VARCHAR(4), `@TableName` VARCHAR(25))
BEGIN
  -- the next office serial of the DO among its service connections
  SET @__ret = (SELECT IFNULL(MAX(CAST(OfficeCode AS UNSIGNED)), 0) + 1 FROM ElectricityMas WHERE DOCode = `@DOCode` AND TOCode = `@TOCode`);
END //
DELIMITER ;

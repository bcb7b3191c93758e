DROP PROCEDURE IF EXISTS fnGetMaxSNoWater;
DELIMITER //
CREATE PROCEDURE fnGetMaxSNoWater(`@DOCode` VARCHAR(5), `@TOCode` VARCHAR(4), `@TableName` VARCHAR(25))
BEGIN
  -- the next office serial of the DO among its water connections
  SET @__ret = (SELECT IFNULL(MAX(CAST(OfficeCode AS UNSIGNED)), 0) + 1 FROM WaterMas WHERE DoCode = `@DOCode` AND TOCode = `@TOCode`);
END //
DELIMITER ;

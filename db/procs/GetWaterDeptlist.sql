DROP PROCEDURE IF EXISTS GetWaterDeptlist;
DELIMITER //
CREATE PROCEDURE GetWaterDeptlist(IN `@DOCode` VARCHAR(5), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The DO's offices with a water connection.
  SELECT DISTINCT OfficeCode, OfficeName FROM WaterMas WHERE DoCode = `@DOCode` AND TOCode = `@TOCode` ORDER BY OfficeName;
END //
DELIMITER ;

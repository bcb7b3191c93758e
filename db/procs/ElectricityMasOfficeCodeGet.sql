DROP PROCEDURE IF EXISTS ElectricityMasOfficeCodeGet;
DELIMITER //
CREATE PROCEDURE ElectricityMasOfficeCodeGet(`@TOCode` VARCHAR(4))
BEGIN
  SELECT DISTINCT OfficeCode FROM ElectricityMas WHERE TOCode = `@TOCode` ORDER BY OfficeCode;
END //
DELIMITER ;

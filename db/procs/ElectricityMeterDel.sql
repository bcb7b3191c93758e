DROP PROCEDURE IF EXISTS ElectricityMeterDel;
DELIMITER //
CREATE PROCEDURE ElectricityMeterDel(`@TokenNo` BIGINT, `@MeterNo` VARCHAR(10))
BEGIN
  DELETE FROM ElectricityBr WHERE TokenNo = `@TokenNo` AND MeterNo = `@MeterNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS ElectricityMeterGet;
DELIMITER //
CREATE PROCEDURE ElectricityMeterGet(`@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, MeterNo, PreviousReading, CurrentReading, Amount FROM ElectricityBr WHERE TokenNo = `@TokenNo` ORDER BY MeterNo;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetElectricityOfficeCode;
DELIMITER //
CREATE PROCEDURE GetElectricityOfficeCode(`@OfficeCode` VARCHAR(11))
BEGIN
  SELECT MeterNo FROM EBMeterMas WHERE OfficeCode = `@OfficeCode` ORDER BY MeterNo;
END //
DELIMITER ;

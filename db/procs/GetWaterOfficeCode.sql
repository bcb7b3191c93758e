DROP PROCEDURE IF EXISTS GetWaterOfficeCode;
DELIMITER //
CREATE PROCEDURE GetWaterOfficeCode(IN `@OfficeCode` VARCHAR(11))
BEGIN
  -- The water meters of an office.
  SELECT MeterNo FROM WaterMas WHERE OfficeCode = `@OfficeCode` ORDER BY MeterNo;
END //
DELIMITER ;

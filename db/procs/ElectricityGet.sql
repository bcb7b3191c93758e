DROP PROCEDURE IF EXISTS ElectricityGet;
DELIMITER //
CREATE PROCEDURE ElectricityGet(`@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, OfficeCode, FromMonth, PaidYear, PreviousReading, CurrentReading, BillDate, UserID, MeterNo, ToMonth
  FROM ElectricityBr WHERE TokenNo = `@TokenNo` ORDER BY MeterNo LIMIT 1;
END //
DELIMITER ;

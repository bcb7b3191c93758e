DROP PROCEDURE IF EXISTS WaterGet;
DELIMITER //
CREATE PROCEDURE WaterGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, OfficeCode, PaidMonth, PaidYear, PreviousReading, CurrentReading, BillDate, MeterNo FROM WaterBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

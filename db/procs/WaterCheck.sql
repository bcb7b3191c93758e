DROP PROCEDURE IF EXISTS WaterCheck;
DELIMITER //
CREATE PROCEDURE WaterCheck(IN `@OfficeCode` VARCHAR(11), IN `@MeterNo` VARCHAR(10), IN `@PaidMonth` INT, IN `@PaidYear` INT, IN `@BillDate` VARCHAR(10))
BEGIN
  -- A water bill of the meter already taken for the month.
  SELECT TokenNo FROM WaterBr WHERE OfficeCode = `@OfficeCode` AND MeterNo = `@MeterNo` AND PaidMonth = `@PaidMonth` AND PaidYear = `@PaidYear`;
END //
DELIMITER ;

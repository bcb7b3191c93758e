DROP PROCEDURE IF EXISTS RentCheck;
DELIMITER //
CREATE PROCEDURE RentCheck(IN `@OfficeCode` VARCHAR(11), IN `@MonthFrom` INT, IN `@YearFrom` INT, IN `@MonthTo` INT, IN `@YearTo` INT)
BEGIN
  -- A rent bill of the office already taken for a month of the period.
  SELECT TokenNo FROM RentBr WHERE OfficeCode = `@OfficeCode`
    AND YearFrom * 12 + MonthFrom <= `@YearTo` * 12 + `@MonthTo` AND YearTo * 12 + MonthTo >= `@YearFrom` * 12 + `@MonthFrom`;
END //
DELIMITER ;

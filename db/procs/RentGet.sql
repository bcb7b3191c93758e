DROP PROCEDURE IF EXISTS RentGet;
DELIMITER //
CREATE PROCEDURE RentGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, OfficeCode, MonthFrom, YearFrom, MonthTo, YearTo, ITax, rentamt FROM RentBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

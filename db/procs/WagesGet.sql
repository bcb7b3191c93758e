DROP PROCEDURE IF EXISTS WagesGet;
DELIMITER //
CREATE PROCEDURE WagesGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT BillMonth, BillYear, Gross, Deductions FROM WagesBill WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS PayBillGet;
DELIMITER //
CREATE PROCEDURE PayBillGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT BillMonth, BillYear, Gross, Deductions, PTax, NSDTotal, BillType, ToMonth, ToYear, NOdays, Rate FROM PayBill WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

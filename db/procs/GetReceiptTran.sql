DROP PROCEDURE IF EXISTS GetReceiptTran;
DELIMITER //
CREATE PROCEDURE GetReceiptTran(IN `@VoucherNumber` INT)
BEGIN
  SELECT DpCode, Amount FROM ReceiptTran WHERE VoucherNumber = `@VoucherNumber` ORDER BY DpCode;
END //
DELIMITER ;

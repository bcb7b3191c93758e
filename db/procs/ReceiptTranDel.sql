DROP PROCEDURE IF EXISTS ReceiptTranDel;
DELIMITER //
CREATE PROCEDURE ReceiptTranDel(IN `@VoucherNumber` INT, IN `@DpCode` VARCHAR(15))
BEGIN
  DELETE FROM ReceiptTran WHERE VoucherNumber = `@VoucherNumber` AND DpCode = `@DpCode`;
END //
DELIMITER ;

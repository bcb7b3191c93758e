DROP PROCEDURE IF EXISTS ReceiptTranUpd;
DELIMITER //
CREATE PROCEDURE ReceiptTranUpd(IN `@VoucherNumber` INT, IN `@DpCode` VARCHAR(15), IN `@Amount` BIGINT)
BEGIN
  UPDATE ReceiptTran SET Amount = `@Amount` WHERE VoucherNumber = `@VoucherNumber` AND DpCode = `@DpCode`;
END //
DELIMITER ;

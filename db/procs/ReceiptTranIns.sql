DROP PROCEDURE IF EXISTS ReceiptTranIns;
DELIMITER //
CREATE PROCEDURE ReceiptTranIns(IN `@VoucherNumber` INT, IN `@DpCode` VARCHAR(15), IN `@Amount` BIGINT)
BEGIN
  INSERT INTO ReceiptTran (VoucherNumber, DpCode, Amount) VALUES (`@VoucherNumber`, `@DpCode`, `@Amount`);
END //
DELIMITER ;

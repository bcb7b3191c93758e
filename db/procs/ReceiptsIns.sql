DROP PROCEDURE IF EXISTS ReceiptsIns;
DELIMITER //
CREATE PROCEDURE ReceiptsIns(IN `@VoucherNumber` INT, IN `@VoucherDate` DATETIME, IN `@DoCode` VARCHAR(5), IN `@ReceiptType` VARCHAR(2))
BEGIN
  INSERT INTO ReceiptMas (VoucherNumber, VoucherDate, DoCode, ReceiptType)
  VALUES (`@VoucherNumber`, `@VoucherDate`, `@DoCode`, `@ReceiptType`);
END //
DELIMITER ;

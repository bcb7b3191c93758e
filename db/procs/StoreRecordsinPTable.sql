DROP PROCEDURE IF EXISTS StoreRecordsinPTable;
DELIMITER //
CREATE PROCEDURE StoreRecordsinPTable(IN `@TokenNo` BIGINT, IN `@chequeno` VARCHAR(7), IN `@docode` VARCHAR(5), IN `@dpcode` VARCHAR(15),
  IN `@amount` DECIMAL(14,2), IN `@ChqDate` DATETIME, IN `@Nature` VARCHAR(1), IN `@PaymentType` VARCHAR(1))
BEGIN
  -- A cheque or other-pension payment keyed under its own token: the P1 header, paid on the cheque date.
  INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, CVno, chequeno, InputDate, `date`)
  VALUES (`@TokenNo`, `@Nature`, `@PaymentType`, `@docode`, `@dpcode`, `@amount`, 0, `@amount`, 0, 0, 0, `@chequeno`, `@chequeno`, NOW(), `@ChqDate`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS UpdateRecordsinPTable;
DELIMITER //
CREATE PROCEDURE UpdateRecordsinPTable(IN `@TokenNo` BIGINT, IN `@chequeno` VARCHAR(7), IN `@docode` VARCHAR(5), IN `@dpcode` VARCHAR(15),
  IN `@amount` DECIMAL(14,2), IN `@ChqDate` DATETIME, IN `@Nature` VARCHAR(1), IN `@PaymentType` VARCHAR(1))
BEGIN
  UPDATE P1 SET CVno = `@chequeno`, chequeno = `@chequeno`, DOCode = `@docode`, DPCode = `@dpcode`, GPay = `@amount`, NPay = `@amount`,
    `date` = `@ChqDate`, Nature = `@Nature`, PaymentType = `@PaymentType`
  WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

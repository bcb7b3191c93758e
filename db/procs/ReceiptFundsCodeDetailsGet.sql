DROP PROCEDURE IF EXISTS ReceiptFundsCodeDetailsGet;
DELIMITER //
CREATE PROCEDURE ReceiptFundsCodeDetailsGet(IN `@code` VARCHAR(2))
BEGIN
  SELECT DPCode FROM FundsCodeMas WHERE Code = `@code`;
END //
DELIMITER ;

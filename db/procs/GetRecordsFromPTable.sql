DROP PROCEDURE IF EXISTS GetRecordsFromPTable;
DELIMITER //
CREATE PROCEDURE GetRecordsFromPTable(IN `@TokenNo` BIGINT)
BEGIN
  SELECT CVno, Nature, DOCode, DPCode, PaymentType, NPay FROM P1 WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetReceiptTypeMas;
DELIMITER //
CREATE PROCEDURE GetReceiptTypeMas()
BEGIN
  SELECT ReceiptTypeCode, ReceiptType FROM ReceiptTypeMas ORDER BY ReceiptTypeCode;
END //
DELIMITER ;

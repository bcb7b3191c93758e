DROP PROCEDURE IF EXISTS ReceiptDataIns;
DELIMITER //
CREATE PROCEDURE ReceiptDataIns(`@xmlData` LONGTEXT, `@table` VARCHAR(15))
BEGIN
  CALL XmlTableIns(`@xmlData`, `@table`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS ReceiptDataInsnew;
DELIMITER //
CREATE PROCEDURE ReceiptDataInsnew(`@xmlData` LONGTEXT, `@table` VARCHAR(15))
BEGIN
  CALL XmlTableIns(`@xmlData`, `@table`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS PaymentDataInsnew;
DELIMITER //
CREATE PROCEDURE PaymentDataInsnew(`@xmlData` LONGTEXT, `@table` VARCHAR(15))
BEGIN
  CALL XmlTableIns(`@xmlData`, `@table`);
END //
DELIMITER ;

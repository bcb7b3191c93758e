DROP PROCEDURE IF EXISTS PaymentDataIns;
DELIMITER //
CREATE PROCEDURE PaymentDataIns(`@xmlData` LONGTEXT, `@table` VARCHAR(15))
BEGIN
  CALL XmlTableIns(`@xmlData`, `@table`);
END //
DELIMITER ;

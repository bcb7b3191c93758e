DROP PROCEDURE IF EXISTS InsertSerialNumber;
DELIMITER //
CREATE PROCEDURE InsertSerialNumber(`@DOCode` VARCHAR(5), `@SNumber` BIGINT, `@Prefix` VARCHAR(10))
BEGIN
  -- one number of a DO's range, free for its bills (GetSerialNumberlist)
  INSERT IGNORE INTO SerialNumber (DOCode, Prefix, SNumber, SerialNo, Flag) VALUES (`@DOCode`, `@Prefix`, `@SNumber`, CONCAT(`@Prefix`, `@SNumber`), 'N');
END //
DELIMITER ;

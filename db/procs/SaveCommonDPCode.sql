DROP PROCEDURE IF EXISTS SaveCommonDPCode;
DELIMITER //
CREATE PROCEDURE SaveCommonDPCode(`@DPCode` VARCHAR(15), `@Descr` VARCHAR(50), `@BillType` VARCHAR(4))
BEGIN
  INSERT INTO CommonDPCode (DPCode, Descr, BillType) VALUES (`@DPCode`, `@Descr`, `@BillType`)
  ON DUPLICATE KEY UPDATE Descr = `@Descr`;
END //
DELIMITER ;

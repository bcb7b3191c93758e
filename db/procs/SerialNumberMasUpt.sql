DROP PROCEDURE IF EXISTS SerialNumberMasUpt;
DELIMITER //
CREATE PROCEDURE SerialNumberMasUpt(`@DoCode` VARCHAR(5), `@FromNumber` BIGINT, `@ToNumber` BIGINT, `@Prefix` VARCHAR(20))
BEGIN
  UPDATE SerialNumberMas SET ToNumber = `@ToNumber` WHERE DoCode = `@DoCode` AND Prefix = `@Prefix` AND FromNumber = `@FromNumber`;
END //
DELIMITER ;

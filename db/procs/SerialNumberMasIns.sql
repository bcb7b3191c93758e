DROP PROCEDURE IF EXISTS SerialNumberMasIns;
DELIMITER //
CREATE PROCEDURE SerialNumberMasIns(`@DoCode` VARCHAR(5), `@FromNumber` BIGINT, `@ToNumber` BIGINT, `@Prefix` VARCHAR(20))
BEGIN
  INSERT INTO SerialNumberMas (DoCode, Prefix, FromNumber, ToNumber) VALUES (`@DoCode`, `@Prefix`, `@FromNumber`, `@ToNumber`);
END //
DELIMITER ;

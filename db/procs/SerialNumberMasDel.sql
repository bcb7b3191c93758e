DROP PROCEDURE IF EXISTS SerialNumberMasDel;
DELIMITER //
CREATE PROCEDURE SerialNumberMasDel(`@DOCODE` VARCHAR(5), `@FromNumber` BIGINT, `@Prefix` VARCHAR(20))
BEGIN
  DELETE FROM SerialNumberMas WHERE DoCode = `@DOCODE` AND Prefix = `@Prefix` AND FromNumber = `@FromNumber`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS SerialNumberMasGet;
DELIMITER //
CREATE PROCEDURE SerialNumberMasGet(`@docode` VARCHAR(5))
BEGIN
  SELECT DoCode, Prefix, FromNumber, ToNumber FROM SerialNumberMas WHERE DoCode = `@docode` ORDER BY Prefix, FromNumber;
END //
DELIMITER ;

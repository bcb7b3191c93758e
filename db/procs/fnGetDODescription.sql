DROP PROCEDURE IF EXISTS fnGetDODescription;
DELIMITER //
CREATE PROCEDURE fnGetDODescription(IN `@DoCode` VARCHAR(5), IN `@TOCode` VARCHAR(4))
BEGIN
  -- A drawing officer's description (a scalar function's result).
  SET @__ret = IFNULL((SELECT LEFT(DODESC, 20) FROM DdoMas WHERE DOCODE = `@DoCode` AND TOCode = `@TOCode`), '');
END //
DELIMITER ;

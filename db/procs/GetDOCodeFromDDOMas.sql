DROP PROCEDURE IF EXISTS GetDOCodeFromDDOMas;
DELIMITER //
CREATE PROCEDURE GetDOCodeFromDDOMas(IN `@TOCode` VARCHAR(4), IN `@DOCode` VARCHAR(5))
BEGIN
  -- Multiple = 'Y' when the drawing officer bills for several units.
  SELECT DOCODE AS DOCode, Multiple
  FROM DdoMas WHERE TOCode = `@TOCode` AND DOCODE = `@DOCode`;
END //
DELIMITER ;

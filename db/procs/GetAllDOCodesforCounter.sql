DROP PROCEDURE IF EXISTS GetAllDOCodesforCounter;
DELIMITER //
CREATE PROCEDURE GetAllDOCodesforCounter(IN `@TOCode` VARCHAR(4))
BEGIN
  -- Drawing officers of the office offered at the bill counter.
  SELECT DOCODE AS DOCode, DODESC AS DODesc
  FROM DdoMas WHERE TOCode = `@TOCode`
  ORDER BY DOCODE;
END //
DELIMITER ;

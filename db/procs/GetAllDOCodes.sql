DROP PROCEDURE IF EXISTS GetAllDOCodes;
DELIMITER //
CREATE PROCEDURE GetAllDOCodes(IN `@TOCode` VARCHAR(4))
BEGIN
  -- also called with no office (the voucher receipts page): then every office's DOs
  SELECT DOCODE AS DOCode, DODESC AS DODesc
  FROM DdoMas WHERE TOCode = `@TOCode` OR `@TOCode` IS NULL
  ORDER BY DOCODE;
END //
DELIMITER ;

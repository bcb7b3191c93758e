DROP PROCEDURE IF EXISTS GetAllDOCodesforReceipt;
DELIMITER //
CREATE PROCEDURE GetAllDOCodesforReceipt(IN `@TOCode` VARCHAR(4))
BEGIN
  -- the office's DOs, each shown as "code-description" (the funds page takes the remitter's name after the code)
  SELECT DOCODE AS DOCode, CONCAT(DOCODE, '-', DODESC) AS DODesc
  FROM DdoMas WHERE TOCode = `@TOCode`
  ORDER BY DOCODE;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetAllDOCodesforCounter;
DELIMITER //
CREATE PROCEDURE GetAllDOCodesforCounter(IN `@TOCode` VARCHAR(4))
BEGIN
  -- Drawing officers of the office offered at the bill counter: all of the office's.
  CALL GetAllDOCodes(`@TOCode`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS SearchDPCode;
DELIMITER //
CREATE PROCEDURE SearchDPCode(IN `@DPCode` VARCHAR(15), IN `@DOCode` VARCHAR(5), IN `@TOCode` VARCHAR(4))
BEGIN
  -- A DP code mapped to the DO in the office (any bill nature).
  SELECT dpcode FROM DPCodeMas WHERE dpcode = `@DPCode` AND docode = `@DOCode` AND TOCode = `@TOCode`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetP4Records;
DELIMITER //
CREATE PROCEDURE GetP4Records(IN `@TokenNo` BIGINT)
BEGIN
  -- DP code of the bill's first CR/OR row.
  SELECT DPCode FROM P4 WHERE TokenNo = `@TokenNo` ORDER BY OrderNo LIMIT 1;
END //
DELIMITER ;

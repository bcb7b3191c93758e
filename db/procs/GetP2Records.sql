DROP PROCEDURE IF EXISTS GetP2Records;
DELIMITER //
CREATE PROCEDURE GetP2Records(IN `@TokenNo` BIGINT)
BEGIN
  -- DP code of the bill's first pay break-up row.
  SELECT DPCode FROM P2 WHERE TokenNo = `@TokenNo` ORDER BY OrderNo LIMIT 1;
END //
DELIMITER ;

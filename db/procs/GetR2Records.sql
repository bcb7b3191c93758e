DROP PROCEDURE IF EXISTS GetR2Records;
DELIMITER //
CREATE PROCEDURE GetR2Records(IN `@ChallanNo` BIGINT)
BEGIN
  -- DP code of the challan's first receipt row.
  SELECT DPCode FROM R2 WHERE ChallanNo = `@ChallanNo` ORDER BY SlNo LIMIT 1;
END //
DELIMITER ;

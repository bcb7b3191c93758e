DROP PROCEDURE IF EXISTS GetR2RecordsAM;
DELIMITER //
CREATE PROCEDURE GetR2RecordsAM(IN `@ChallanNo` BIGINT)
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL GetR2Records(`@ChallanNo`);
END //
DELIMITER ;

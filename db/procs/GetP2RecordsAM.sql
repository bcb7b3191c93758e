DROP PROCEDURE IF EXISTS GetP2RecordsAM;
DELIMITER //
CREATE PROCEDURE GetP2RecordsAM(IN `@TokenNo` BIGINT)
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL GetP2Records(`@TokenNo`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetP4RecordsAM;
DELIMITER //
CREATE PROCEDURE GetP4RecordsAM(IN `@TokenNo` BIGINT)
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL GetP4Records(`@TokenNo`);
END //
DELIMITER ;

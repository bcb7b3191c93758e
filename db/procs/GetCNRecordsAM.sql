DROP PROCEDURE IF EXISTS GetCNRecordsAM;
DELIMITER //
CREATE PROCEDURE GetCNRecordsAM(IN `@TokenNo` BIGINT)
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL GetCNRecords(`@TokenNo`);
END //
DELIMITER ;

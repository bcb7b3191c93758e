DROP PROCEDURE IF EXISTS GetRNRecordsAM;
DELIMITER //
CREATE PROCEDURE GetRNRecordsAM(IN `@ChallanNo` BIGINT)
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL GetRNRecords(`@ChallanNo`);
END //
DELIMITER ;

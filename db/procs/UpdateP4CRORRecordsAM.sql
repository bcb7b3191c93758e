DROP PROCEDURE IF EXISTS UpdateP4CRORRecordsAM;
DELIMITER //
CREATE PROCEDURE UpdateP4CRORRecordsAM(IN `@TokenNo` BIGINT, IN `@sbacno` VARCHAR(3), IN `@dpcode` VARCHAR(15))
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL UpdateP4CRORRecords(`@TokenNo`, `@sbacno`, `@dpcode`);
END //
DELIMITER ;

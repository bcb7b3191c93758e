DROP PROCEDURE IF EXISTS UpdateSubAccountNoForOSQAM;
DELIMITER //
CREATE PROCEDURE UpdateSubAccountNoForOSQAM(IN `@TokenNo` BIGINT, IN `@sbacno` VARCHAR(3))
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL UpdateSubAccountNoForOSQ(`@TokenNo`, `@sbacno`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS UpdateSubAccountNoAM;
DELIMITER //
CREATE PROCEDURE UpdateSubAccountNoAM(IN `@TokenNo` BIGINT, IN `@sbacno` VARCHAR(3))
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL UpdateSubAccountNo(`@TokenNo`, `@sbacno`);
END //
DELIMITER ;

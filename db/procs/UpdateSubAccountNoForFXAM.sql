DROP PROCEDURE IF EXISTS UpdateSubAccountNoForFXAM;
DELIMITER //
CREATE PROCEDURE UpdateSubAccountNoForFXAM(IN `@challanNo` BIGINT, IN `@sbacno` VARCHAR(3))
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL UpdateSubAccountNoForFX(`@challanNo`, `@sbacno`);
END //
DELIMITER ;

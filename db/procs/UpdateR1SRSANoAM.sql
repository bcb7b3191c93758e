DROP PROCEDURE IF EXISTS UpdateR1SRSANoAM;
DELIMITER //
CREATE PROCEDURE UpdateR1SRSANoAM(IN `@ChallanNo` BIGINT, IN `@rsbacno` VARCHAR(3))
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL UpdateR1SRSANo(`@ChallanNo`, `@rsbacno`);
END //
DELIMITER ;

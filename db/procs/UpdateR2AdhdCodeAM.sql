DROP PROCEDURE IF EXISTS UpdateR2AdhdCodeAM;
DELIMITER //
CREATE PROCEDURE UpdateR2AdhdCodeAM(IN `@ChallanNo` BIGINT, IN `@dpcode` VARCHAR(20), IN `@adhdcode` VARCHAR(4))
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL UpdateR2AdhdCode(`@ChallanNo`, `@dpcode`, `@adhdcode`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS UpdateP2AdhdCodeAM;
DELIMITER //
CREATE PROCEDURE UpdateP2AdhdCodeAM(IN `@TokenNo` BIGINT, IN `@dpcode` VARCHAR(20), IN `@adhdcode` VARCHAR(4))
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL UpdateP2AdhdCode(`@TokenNo`, `@dpcode`, `@adhdcode`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS UpdateCnforSuffix;
DELIMITER //
CREATE PROCEDURE UpdateCnforSuffix(IN `@SANo` VARCHAR(3), IN `@tokenno` BIGINT, IN `@flag` VARCHAR(1))
BEGIN
  -- Keeps the sub-account number of the token ("S" on save, "U" on update).
  INSERT INTO CN (TokenNo, SANo, Flag) VALUES (`@tokenno`, `@SANo`, `@flag`)
  ON DUPLICATE KEY UPDATE SANo = `@SANo`, Flag = `@flag`;
END //
DELIMITER ;

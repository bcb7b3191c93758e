DROP PROCEDURE IF EXISTS UpdateCnAMforSuffix;
DELIMITER //
CREATE PROCEDURE UpdateCnAMforSuffix(IN `@SANo` VARCHAR(3), IN `@tokenno` BIGINT, IN `@flag` VARCHAR(1))
BEGIN
  CALL UpdateCnforSuffix(`@SANo`, `@tokenno`, `@flag`);
END //
DELIMITER ;

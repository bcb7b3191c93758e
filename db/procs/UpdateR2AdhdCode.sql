DROP PROCEDURE IF EXISTS UpdateR2AdhdCode;
DELIMITER //
CREATE PROCEDURE UpdateR2AdhdCode(IN `@ChallanNo` BIGINT, IN `@dpcode` VARCHAR(20), IN `@adhdcode` VARCHAR(4))
BEGIN
  UPDATE R2 SET ADHDCode = `@adhdcode` WHERE ChallanNo = `@ChallanNo` AND DPCode = `@dpcode`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS UpdateP2AdhdCode;
DELIMITER //
CREATE PROCEDURE UpdateP2AdhdCode(IN `@TokenNo` BIGINT, IN `@dpcode` VARCHAR(20), IN `@adhdcode` VARCHAR(4))
BEGIN
  UPDATE P2 SET ADHDCode = `@adhdcode` WHERE TokenNo = `@TokenNo` AND DPCode = `@dpcode`;
END //
DELIMITER ;

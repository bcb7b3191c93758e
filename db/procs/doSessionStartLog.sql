DROP PROCEDURE IF EXISTS doSessionStartLog;
DELIMITER //
CREATE PROCEDURE doSessionStartLog(IN `@userId` VARCHAR(10), IN `@machine` VARCHAR(50), OUT `@id` BIGINT)
BEGIN
  INSERT INTO SessionLog (UserId, Machine, StartTime) VALUES (`@userId`, `@machine`, NOW());
  SET `@id` = LAST_INSERT_ID();
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS InputByCheck;
DELIMITER //
CREATE PROCEDURE InputByCheck(IN `@TokenNo` BIGINT)
BEGIN
  -- the input desk user who keyed the bill
  SELECT InputBy FROM P1 WHERE TokenNo = `@TokenNo` AND IFNULL(InputBy, '') <> '';
END //
DELIMITER ;

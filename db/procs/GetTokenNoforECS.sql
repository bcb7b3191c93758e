DROP PROCEDURE IF EXISTS GetTokenNoforECS;
DELIMITER //
CREATE PROCEDURE GetTokenNoforECS(`@batchnumber` VARCHAR(11), `@TOCode` VARCHAR(4))
BEGIN
  SELECT TokenNo FROM CounterStage WHERE ecsbatch = `@batchnumber` AND TOCode = `@TOCode`;
END //
DELIMITER ;

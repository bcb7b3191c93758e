DROP PROCEDURE IF EXISTS GetMarrriageReccnt;
DELIMITER //
CREATE PROCEDURE GetMarrriageReccnt(`@GPFNo` VARCHAR(10), `@GpfSuffix` VARCHAR(5))
BEGIN
  -- RETURN: marriage advances already recorded for the subscriber
  SET @__ret = (SELECT COUNT(*) FROM MarriageBr WHERE GpfNo = `@GPFNo` AND GpfSuffix = `@GpfSuffix`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS ValidateNewBatchNumber;
DELIMITER //
CREATE PROCEDURE ValidateNewBatchNumber(`@ecsbatch` VARCHAR(7), `@TOCode` VARCHAR(4), OUT `@Record` TINYINT)
BEGIN
  -- 1 when the batch (office + ddMMyy + serial) is already in use by bills, so the office's batch serial stays
  SET `@Record` = IF(EXISTS(SELECT 1 FROM CounterStage WHERE ecsbatch = CONCAT(`@TOCode`, `@ecsbatch`)), 1, 0);
END //
DELIMITER ;

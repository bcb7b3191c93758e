DROP PROCEDURE IF EXISTS GetBatchNumber;
DELIMITER //
CREATE PROCEDURE GetBatchNumber(`@ecstype` VARCHAR(1), `@TOCode` VARCHAR(4))
BEGIN
  -- the office's current salary batch: office + settlement date (ddMMyy) + batch serial
  SELECT CONCAT(TOCode, DATE_FORMAT(STR_TO_DATE(SalEcsSetDate, '%d/%m/%Y'), '%d%m%y'), ecsbatch) FROM ControlMas WHERE TOCode = `@TOCode`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS fnGetBatchforTokenno;
DELIMITER //
CREATE PROCEDURE fnGetBatchforTokenno(IN `@TokenNo` BIGINT)
BEGIN
  -- The office's current ECS batch: office code + salary ECS settlement date (ddMMyy) + batch serial (ControlMas).
  SET @__ret = (SELECT CONCAT(m.TOCode, DATE_FORMAT(STR_TO_DATE(m.SalEcsSetDate, '%d/%m/%Y'), '%d%m%y'), m.ecsbatch)
    FROM CounterStage c JOIN ControlMas m ON m.TOCode = c.TOCode WHERE c.TokenNo = `@TokenNo`);
END //
DELIMITER ;

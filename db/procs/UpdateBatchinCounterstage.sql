DROP PROCEDURE IF EXISTS UpdateBatchinCounterstage;
DELIMITER //
CREATE PROCEDURE UpdateBatchinCounterstage(IN `@TokenNo` BIGINT, IN `@userid` VARCHAR(6))
BEGIN
  -- A passed ECS bill joins the office's current batch (as fnGetBatchforTokenno gives it).
  UPDATE CounterStage c JOIN ControlMas m ON m.TOCode = c.TOCode
  SET c.ecsbatch = CONCAT(m.TOCode, DATE_FORMAT(STR_TO_DATE(m.SalEcsSetDate, '%d/%m/%Y'), '%d%m%y'), m.ecsbatch)
  WHERE c.TokenNo = `@TokenNo` AND c.ecs = '1' AND c.BillStatus IN (7, 20) AND m.SalEcsSetDate IS NOT NULL AND m.ecsbatch IS NOT NULL;
END //
DELIMITER ;

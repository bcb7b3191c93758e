DROP PROCEDURE IF EXISTS CounterGet;
DELIMITER //
CREATE PROCEDURE CounterGet(`@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, DPCode, DOCode, BillType, BillAmount, CounterID, ecs, BillStatus AS billstatus, TOCode
  FROM CounterStage WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

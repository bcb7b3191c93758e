DROP PROCEDURE IF EXISTS GetBillDetailsForECSBatch;
DELIMITER //
CREATE PROCEDURE GetBillDetailsForECSBatch(IN `@Tokenno` BIGINT)
BEGIN
  SELECT DPCode AS dpcode, DOCode AS docode, BillAmount AS billamount, ecsbatch, BillStatus AS billstatus, ecs
  FROM CounterStage WHERE TokenNo = `@Tokenno`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Updateecsbatch;
DELIMITER //
CREATE PROCEDURE Updateecsbatch(`@Tokenno` BIGINT)
BEGIN
  -- the bill leaves its batch (not once the batch is credited); the change is recorded in the bill's history
  UPDATE CounterStage c SET c.ecsbatch = NULL, c.ecssetdate = NULL
  WHERE c.TokenNo = `@Tokenno` AND NOT EXISTS (SELECT 1 FROM ECSCreditDetails d WHERE d.ECSBatch = c.ecsbatch AND d.TOCode = c.TOCode);
  INSERT INTO BillStatusHistory (TokenNo, BillStatus, New_BillStatus, ChangedOn)
  SELECT TokenNo, BillStatus, BillStatus, NOW() FROM CounterStage WHERE TokenNo = `@Tokenno` AND ROW_COUNT() > 0;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS UpdateDateECSCreditDetails;
DELIMITER //
CREATE PROCEDURE UpdateDateECSCreditDetails(`@BatchNo` VARCHAR(11), `@NewSettlementDate` VARCHAR(10), `@TOCode` VARCHAR(4))
BEGIN
  -- the settlement (credit) date of the bills of the batch
  UPDATE CounterStage SET ecssetdate = `@NewSettlementDate` WHERE ecsbatch = `@BatchNo` AND TOCode = `@TOCode`;
END //
DELIMITER ;

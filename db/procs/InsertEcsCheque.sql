DROP PROCEDURE IF EXISTS InsertEcsCheque;
DELIMITER //
CREATE PROCEDURE InsertEcsCheque(`@BatchNo` VARCHAR(11), `@Amount` BIGINT)
BEGIN
  -- the batch credited in one sum; its row closes the batch (ChequeBatchinEcscheque)
  INSERT INTO ChequeDO (TOCode, Amount, NoofTokens, ChequeDate, EcsBatch)
  SELECT LEFT(`@BatchNo`, 4), `@Amount`, COUNT(*), NOW(), `@BatchNo` FROM CounterStage WHERE ecsbatch = `@BatchNo`;
END //
DELIMITER ;

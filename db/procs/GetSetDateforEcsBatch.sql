DROP PROCEDURE IF EXISTS GetSetDateforEcsBatch;
DELIMITER //
CREATE PROCEDURE GetSetDateforEcsBatch(IN `@EcsBatch` VARCHAR(11), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The batch's credit (ECS credit job): settlement date encrypted, Status 'N' for the credit key.
  SELECT IFNULL(Status, 'N') AS Status, SettlementDate AS SetDate FROM ECSCreditDetails WHERE ECSBatch = `@EcsBatch` AND TOCode = `@TOCode`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS ChequeBatchinEcscheque;
DELIMITER //
CREATE PROCEDURE ChequeBatchinEcscheque(IN `@Batchno` VARCHAR(11))
BEGIN
  -- The cheque issued for an ECS batch (InsertEcsCheque); a row means the batch is closed.
  SELECT DOChequeID FROM ChequeDO WHERE EcsBatch = LPAD(`@Batchno`, 11, '0');
END //
DELIMITER ;

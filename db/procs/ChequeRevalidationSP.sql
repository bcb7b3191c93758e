DROP PROCEDURE IF EXISTS ChequeRevalidationSP;
DELIMITER //
CREATE PROCEDURE ChequeRevalidationSP(`@TokenNo` BIGINT, `@ChequeNo` VARCHAR(10), `@BillStatus` TINYINT, `@UserId` VARCHAR(20), `@TOCode` VARCHAR(4), `@Reason` VARCHAR(200))
BEGIN
  -- records the revalidation; the cheque waits to be printed again, marked (R)
  INSERT INTO ChequeRevalidation (TokenNo, ChequeNo, DOCode, TOCode, Reason, UserId, RevalidatedOn)
  SELECT TokenNo, ChequeNo, DOCode, TOCode, `@Reason`, `@UserId`, NOW() FROM ChequeInd
  WHERE TokenNo = `@TokenNo` AND ChequeNo = `@ChequeNo` AND TOCode = `@TOCode` LIMIT 1;
  UPDATE ChequeInd SET ChequePrinted = 0 WHERE ChequeNo = `@ChequeNo` AND TOCode = `@TOCode`;
  UPDATE ChequeDO SET ChequePrinted = 0 WHERE ChequeNo = `@ChequeNo` AND TOCode = `@TOCode`;
  UPDATE CounterStage SET BillStatus = `@BillStatus` WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

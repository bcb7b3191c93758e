DROP PROCEDURE IF EXISTS Resetbillforcheque;
DELIMITER //
CREATE PROCEDURE Resetbillforcheque(`@TokenNo` BIGINT, `@BillStatus` TINYINT, `@New_BillStatus` TINYINT, `@New_UId` VARCHAR(50), `@TOCode` VARCHAR(4), `@DPCode` VARCHAR(15), `@DOCode` VARCHAR(5), `@BillType` VARCHAR(6), `@BillAmount` BIGINT, `@CounterID` SMALLINT, `@ecs` VARCHAR(1))
BEGIN
  -- a bill whose cheques did not tally goes back to the status chosen, its bill details as shown
  UPDATE CounterStage SET BillStatus = `@New_BillStatus`, DPCode = `@DPCode`, DOCode = `@DOCode`, BillType = `@BillType`,
    BillAmount = `@BillAmount`, CounterID = `@CounterID`, ecs = `@ecs`
  WHERE TokenNo = `@TokenNo` AND BillStatus = `@BillStatus` AND TOCode = `@TOCode`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS CounterBillStatusHistoryIns;
DELIMITER //
CREATE PROCEDURE CounterBillStatusHistoryIns(IN `@TokenNo` BIGINT, IN `@BillStatus` TINYINT UNSIGNED, IN `@New_BillStatus` TINYINT UNSIGNED, IN `@New_UId` VARCHAR(20),
  IN `@TOCode` VARCHAR(4), IN `@DPCode` VARCHAR(15), IN `@DOCode` VARCHAR(5), IN `@BillType` VARCHAR(6), IN `@BillAmount` BIGINT, IN `@CounterID` SMALLINT,
  IN `@ecs` VARCHAR(1))
BEGIN
  -- The bill goes back to the chosen status with its details as shown; the change is recorded.
  UPDATE CounterStage SET BillStatus = `@New_BillStatus`, DPCode = `@DPCode`, DOCode = `@DOCode`, BillType = `@BillType`, BillAmount = `@BillAmount`,
    CounterID = `@CounterID`, ecs = `@ecs` WHERE TokenNo = `@TokenNo` AND BillStatus = `@BillStatus` AND TOCode = `@TOCode`;
  INSERT INTO BillStatusHistory (TokenNo, BillStatus, New_BillStatus, New_UId, ChangedOn)
  SELECT `@TokenNo`, `@BillStatus`, `@New_BillStatus`, `@New_UId`, NOW() FROM DUAL WHERE ROW_COUNT() > 0;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS CounterUptAdmin;
DELIMITER //
CREATE PROCEDURE CounterUptAdmin(IN `@TokenNo` BIGINT, IN `@DPCode` VARCHAR(15), IN `@DOCode` VARCHAR(5), IN `@BillType` VARCHAR(6),
  IN `@BillAmount` BIGINT, IN `@CounterID` SMALLINT, IN `@ecs` VARCHAR(1))
BEGIN
  UPDATE CounterStage SET DPCode = `@DPCode`, DOCode = `@DOCode`, BillType = `@BillType`, BillAmount = `@BillAmount`,
    CounterID = `@CounterID`, ecs = `@ecs`
  WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

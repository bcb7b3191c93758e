DROP PROCEDURE IF EXISTS CounterUpt;
DELIMITER //
CREATE PROCEDURE CounterUpt(IN `@TokenNo` BIGINT, IN `@DPCode` VARCHAR(15), IN `@DOCode` VARCHAR(5), IN `@BillType` VARCHAR(6), IN `@BillAmount` BIGINT, IN `@CounterID` SMALLINT, IN `@ecs` VARCHAR(1))
BEGIN
  -- Correct the counter entry of a token not yet passed.
  UPDATE CounterStage SET DPCode = `@DPCode`, DOCode = `@DOCode`, BillType = `@BillType`, BillAmount = `@BillAmount`,
    CounterID = `@CounterID`, ecs = `@ecs`
  WHERE TokenNo = `@TokenNo` AND IFNULL(BillStatus, 0) < 7;
END //
DELIMITER ;

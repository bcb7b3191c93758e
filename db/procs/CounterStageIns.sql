DROP PROCEDURE IF EXISTS CounterStageIns;
DELIMITER //
CREATE PROCEDURE CounterStageIns(IN `@DPCode` VARCHAR(15), IN `@DOCode` VARCHAR(5), IN `@BillType` VARCHAR(6), IN `@BillAmount` BIGINT, IN `@CounterID` INT, IN `@CounterUserId` VARCHAR(50), IN `@SerialNo` VARCHAR(50), IN `@ecs` VARCHAR(1), IN `@Lnkcode` VARCHAR(18), IN `@BAS_UNIT` INT, IN `@TOCode` VARCHAR(4), OUT `@TokenNo` BIGINT)
BEGIN
  -- Next token of the office: token year (ControlMas) + office code + 7-digit serial (Challan_Details.LastTokenNo).
  CALL getNewTokenNumber(`@TokenNo`, `@TOCode`);
  INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs,
    Lnkcode, BAS_UNIT, BillStatus, PresentedDate, BillMode)
  VALUES (`@TokenNo`, `@TOCode`, `@DPCode`, `@DOCode`, `@BillType`, `@BillAmount`, `@CounterID`, `@CounterUserId`, `@SerialNo`, `@ecs`,
    NULLIF(`@Lnkcode`, ''), `@BAS_UNIT`, 1, NOW(), 'C');
  -- an ECS bill's salary rows, bulk-copied before the token existed, take it (the ECS revert finds them by it)
  UPDATE ECSMas SET Tokenno = `@TokenNo` WHERE LinkCode = NULLIF(`@Lnkcode`, '');
  UPDATE ECSData SET tokenno = `@TokenNo` WHERE LinkCode = NULLIF(`@Lnkcode`, '');
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS CounterStageOnlineIns;
DELIMITER //
CREATE PROCEDURE CounterStageOnlineIns(IN `@DPCode` VARCHAR(15), IN `@DOCode` VARCHAR(5), IN `@BillType` VARCHAR(6), IN `@BillAmount` DECIMAL(14,2),
  IN `@CounterID` INT, IN `@CounterUserId` VARCHAR(50), OUT `@TokenNo` BIGINT, IN `@SerialNo` VARCHAR(50), IN `@ecs` VARCHAR(1))
BEGIN
  -- A bill submitted on line by a DDO: the next token of the online user's office, waiting for its check list (BillMode 'O', BillStatus 99).
  DECLARE office VARCHAR(4);
  SELECT TOCode INTO office FROM masUsers WHERE UserId = `@CounterUserId`;
  CALL getNewTokenNumber(`@TokenNo`, office);
  INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs,
    BillStatus, PresentedDate, BillMode)
  VALUES (`@TokenNo`, office, `@DPCode`, `@DOCode`, `@BillType`, `@BillAmount`, `@CounterID`, `@CounterUserId`, `@SerialNo`, `@ecs`,
    99, NOW(), 'O');
END //
DELIMITER ;

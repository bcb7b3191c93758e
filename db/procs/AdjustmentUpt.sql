DROP PROCEDURE IF EXISTS AdjustmentUpt;
DELIMITER //
CREATE PROCEDURE AdjustmentUpt(IN `@TokenNo` BIGINT, IN `@BookAdjustment` CHAR(1), IN `@CreditDPCode` VARCHAR(15), IN `@Prev_TokenNo` VARCHAR(15),
  IN `@Prev_Tokendt` VARCHAR(10), IN `@Amount` BIGINT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE AdjustmentBr SET BookAdjustment = `@BookAdjustment`, CreditDPCode = `@CreditDPCode`, Prev_TokenNo = `@Prev_TokenNo`,
    Prev_Tokendt = `@Prev_Tokendt`, Amount = `@Amount`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

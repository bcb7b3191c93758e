DROP PROCEDURE IF EXISTS AdjustmentUpt;
DELIMITER //
CREATE PROCEDURE AdjustmentUpt(IN `@TokenNo` BIGINT, IN `@BookAdjustment` CHAR(1), IN `@CreditDPCode` VARCHAR(15), IN `@Prev_TokenNo` VARCHAR(15),
  IN `@Prev_Tokendt` VARCHAR(10), IN `@Amount` BIGINT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE AdjustmentBr SET BookAdjustment = `@BookAdjustment`, CreditDPCode = `@CreditDPCode`, Prev_TokenNo = `@Prev_TokenNo`,
    Prev_Tokendt = `@Prev_Tokendt`, Amount = `@Amount`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS AdjustmentIns;
DELIMITER //
CREATE PROCEDURE AdjustmentIns(IN `@TokenNo` BIGINT, IN `@BookAdjustment` CHAR(1), IN `@CreditDPCode` VARCHAR(15), IN `@Prev_TokenNo` VARCHAR(15),
  IN `@Prev_Tokendt` VARCHAR(10), IN `@Amount` BIGINT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@Type` VARCHAR(1))
BEGIN
  -- The audited bill (2 rows): its adjustment, and the token marked audited at this level with its sub-categories.
  INSERT INTO AdjustmentBr (TokenNo, BookAdjustment, CreditDPCode, Prev_TokenNo, Prev_Tokendt, Amount, Type, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@BookAdjustment`, `@CreditDPCode`, `@Prev_TokenNo`, `@Prev_Tokendt`, `@Amount`, `@Type`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

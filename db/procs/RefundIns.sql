DROP PROCEDURE IF EXISTS RefundIns;
DELIMITER //
CREATE PROCEDURE RefundIns(IN `@TokenNo` BIGINT, IN `@Amount` BIGINT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@Type` VARCHAR(1))
BEGIN
  -- The audited refund bill (2 rows): the amount refunded, and the token marked audited at this level.
  INSERT INTO RefundBr (TokenNo, Amount, Type, UserTypeId, UserID) VALUES (`@TokenNo`, `@Amount`, `@Type`, `@UserTypeId`, `@UserID`);
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

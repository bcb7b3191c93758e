DROP PROCEDURE IF EXISTS RefundIns;
DELIMITER //
CREATE PROCEDURE RefundIns(IN `@TokenNo` BIGINT, IN `@Amount` BIGINT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@Type` VARCHAR(1))
BEGIN
  -- The audited refund bill (2 rows): the amount refunded, and the token marked audited at this level.
  INSERT INTO RefundBr (TokenNo, Amount, Type, UserTypeId, UserID) VALUES (`@TokenNo`, `@Amount`, `@Type`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS RefundUpt;
DELIMITER //
CREATE PROCEDURE RefundUpt(IN `@TokenNo` BIGINT, IN `@Amount` BIGINT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@Type` VARCHAR(1))
BEGIN
  UPDATE RefundBr SET Amount = `@Amount`, Type = `@Type`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS ComputationUpt;
DELIMITER //
CREATE PROCEDURE ComputationUpt(IN `@TokenNo` BIGINT, IN `@Deduction` BIGINT, IN `@PpoNo` VARCHAR(15), IN `@Name` VARCHAR(40), IN `@BankCode` VARCHAR(9),
  IN `@OriginalPension` INT, IN `@CommutedPortion` INT, IN `@PensionType` TINYINT UNSIGNED, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE ComputationBr SET PpoNo = `@PpoNo`, Name = `@Name`, BankCode = `@BankCode`, OriginalPension = `@OriginalPension`, CommutedPortion = `@CommutedPortion`,
    Deduction = `@Deduction`, PensionType = `@PensionType`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS ComputationIns;
DELIMITER //
CREATE PROCEDURE ComputationIns(IN `@TokenNo` BIGINT, IN `@Deduction` BIGINT, IN `@PpoNo` VARCHAR(15), IN `@Name` VARCHAR(40), IN `@BankCode` VARCHAR(9),
  IN `@OriginalPension` INT, IN `@CommutedPortion` INT, IN `@PensionType` TINYINT UNSIGNED, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  INSERT INTO ComputationBr (TokenNo, PpoNo, Name, BankCode, OriginalPension, CommutedPortion, Deduction, PensionType, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@PpoNo`, `@Name`, `@BankCode`, `@OriginalPension`, `@CommutedPortion`, `@Deduction`, `@PensionType`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

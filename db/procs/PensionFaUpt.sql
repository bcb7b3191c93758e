DROP PROCEDURE IF EXISTS PensionFaUpt;
DELIMITER //
CREATE PROCEDURE PensionFaUpt(IN `@TokenNo` BIGINT, IN `@PpoNo` VARCHAR(15), IN `@Name` VARCHAR(40), IN `@BankCode` VARCHAR(9), IN `@FestivalCode` VARCHAR(2),
  IN `@PensionType` TINYINT UNSIGNED, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE PensionFaBr SET PpoNo = `@PpoNo`, Name = `@Name`, BankCode = `@BankCode`, FestivalCode = `@FestivalCode`, PensionType = `@PensionType`,
    UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

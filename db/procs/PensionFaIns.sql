DROP PROCEDURE IF EXISTS PensionFaIns;
DELIMITER //
CREATE PROCEDURE PensionFaIns(IN `@TokenNo` BIGINT, IN `@PpoNo` VARCHAR(15), IN `@Name` VARCHAR(40), IN `@BankCode` VARCHAR(9), IN `@FestivalCode` VARCHAR(2),
  IN `@PensionType` TINYINT UNSIGNED, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  -- The audited festival advance of a pensioner (2 rows): pensioner, bank branch and festival, and the token marked audited.
  INSERT INTO PensionFaBr (TokenNo, PpoNo, Name, BankCode, FestivalCode, PensionType, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@PpoNo`, `@Name`, `@BankCode`, `@FestivalCode`, `@PensionType`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

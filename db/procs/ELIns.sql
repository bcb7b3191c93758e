DROP PROCEDURE IF EXISTS ELIns;
DELIMITER //
CREATE PROCEDURE ELIns(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(10), IN `@GpfSuffix` VARCHAR(5), IN `@Name` VARCHAR(40), IN `@SanctionOrderNo` VARCHAR(50),
  IN `@SanctionDate` VARCHAR(10), IN `@ELDays` INT, IN `@ELAmount` INT, IN `@ELPADays` INT, IN `@ELPAAmount` INT, IN `@PensionType` TINYINT UNSIGNED,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  INSERT INTO ELBr (TokenNo, GpfNo, GpfSuffix, Name, SanctionOrderNo, SanctionDate, ELDays, ELAmount, ELPADays, ELPAAmount, PensionType, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@GpfNo`, `@GpfSuffix`, `@Name`, `@SanctionOrderNo`, `@SanctionDate`, `@ELDays`, `@ELAmount`, `@ELPADays`, `@ELPAAmount`, `@PensionType`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

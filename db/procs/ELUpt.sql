DROP PROCEDURE IF EXISTS ELUpt;
DELIMITER //
CREATE PROCEDURE ELUpt(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(10), IN `@GpfSuffix` VARCHAR(5), IN `@Name` VARCHAR(40), IN `@SanctionOrderNo` VARCHAR(50),
  IN `@SanctionDate` VARCHAR(10), IN `@ELDays` INT, IN `@ELAmount` INT, IN `@ELPADays` INT, IN `@ELPAAmount` INT, IN `@PensionType` TINYINT UNSIGNED,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE ELBr SET GpfNo = `@GpfNo`, GpfSuffix = `@GpfSuffix`, Name = `@Name`, SanctionOrderNo = `@SanctionOrderNo`, SanctionDate = `@SanctionDate`,
    ELDays = `@ELDays`, ELAmount = `@ELAmount`, ELPADays = `@ELPADays`, ELPAAmount = `@ELPAAmount`, PensionType = `@PensionType`, UserTypeId = `@UserTypeId`,
    UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS PensionPAUpt;
DELIMITER //
CREATE PROCEDURE PensionPAUpt(IN `@TokenNo` BIGINT, IN `@PenGroup` VARCHAR(1), IN `@SanctionOrderNo` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@PpoNo` VARCHAR(20),
  IN `@Name` VARCHAR(50), IN `@DateOfRetirement` VARCHAR(10), IN `@PensionRS` INT, IN `@PensionNoofday` INT, IN `@DA` INT, IN `@DANoofDays` INT, IN `@MA` INT,
  IN `@MANoofDays` INT, IN `@Category` VARCHAR(2), IN `@ActualPension` INT, IN `@TotalDeduction` INT, IN `@PensionType` TINYINT UNSIGNED,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@PHF` BIGINT, IN `@PFSF` BIGINT,
  IN `@FA` BIGINT, IN `@IT` BIGINT, IN `@CR` BIGINT, IN `@FR` BIGINT, IN `@Others` BIGINT, IN `@deathdate` VARCHAR(10))
BEGIN
  UPDATE PensionPABr SET PenGroup = `@PenGroup`, SanctionOrderNo = `@SanctionOrderNo`, SanctionDate = `@SanctionDate`, PpoNo = `@PpoNo`,
    Name = `@Name`, DateOfRetirement = `@DateOfRetirement`, PensionRS = `@PensionRS`, PensionNoofday = `@PensionNoofday`, DA = `@DA`,
    DANoofDays = `@DANoofDays`, MA = `@MA`, MANoofDays = `@MANoofDays`, Category = `@Category`, DeathDate = `@deathdate`,
    ActualPension = `@ActualPension`, PHF = `@PHF`, PFSF = `@PFSF`, FA = `@FA`, IT = `@IT`, CR = `@CR`, FR = `@FR`, Others = `@Others`,
    TotalDeduction = `@TotalDeduction`, PensionType = `@PensionType`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

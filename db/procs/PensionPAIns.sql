DROP PROCEDURE IF EXISTS PensionPAIns;
DELIMITER //
CREATE PROCEDURE PensionPAIns(IN `@TokenNo` BIGINT, IN `@PenGroup` VARCHAR(1), IN `@SanctionOrderNo` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@PpoNo` VARCHAR(20),
  IN `@Name` VARCHAR(50), IN `@DateOfRetirement` VARCHAR(10), IN `@PensionRS` INT, IN `@PensionNoofday` INT, IN `@DA` INT, IN `@DANoofDays` INT, IN `@MA` INT,
  IN `@MANoofDays` INT, IN `@Category` VARCHAR(2), IN `@ActualPension` INT, IN `@TotalDeduction` INT, IN `@PensionType` TINYINT UNSIGNED,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@PHF` BIGINT, IN `@PFSF` BIGINT,
  IN `@FA` BIGINT, IN `@IT` BIGINT, IN `@CR` BIGINT, IN `@FR` BIGINT, IN `@Others` BIGINT, IN `@deathdate` VARCHAR(10))
BEGIN
  -- The audited pension arrear bill (2 rows): the arrear of pension, DA and MA with their days and the deductions,
  -- and the token marked audited at this level.
  INSERT INTO PensionPABr (TokenNo, PenGroup, SanctionOrderNo, SanctionDate, PpoNo, Name, DateOfRetirement, PensionRS, PensionNoofday, DA,
    DANoofDays, MA, MANoofDays, Category, DeathDate, ActualPension, PHF, PFSF, FA, IT, CR, FR, Others, TotalDeduction, PensionType, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@PenGroup`, `@SanctionOrderNo`, `@SanctionDate`, `@PpoNo`, `@Name`, `@DateOfRetirement`, `@PensionRS`, `@PensionNoofday`,
    `@DA`, `@DANoofDays`, `@MA`, `@MANoofDays`, `@Category`, `@deathdate`, `@ActualPension`, `@PHF`, `@PFSF`, `@FA`, `@IT`, `@CR`, `@FR`,
    `@Others`, `@TotalDeduction`, `@PensionType`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

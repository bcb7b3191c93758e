DROP PROCEDURE IF EXISTS PensionIns;
DELIMITER //
CREATE PROCEDURE PensionIns(IN `@TokenNo` BIGINT, IN `@PenGroup` VARCHAR(1), IN `@SanctionOrderNo` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@BankCode` VARCHAR(11),
  IN `@AccountNo` VARCHAR(20), IN `@PpoNo` VARCHAR(20), IN `@Name` VARCHAR(50), IN `@DateOfRetirement` VARCHAR(10), IN `@DateOfCommencement` VARCHAR(10),
  IN `@ReEmployed` CHAR(1), IN `@HealthFund` CHAR(1), IN `@Fsf` CHAR(1), IN `@DoublePension` CHAR(1), IN `@DPBankCode` VARCHAR(11), IN `@DPAccountNo` VARCHAR(20),
  IN `@Category` VARCHAR(2), IN `@PensionMonth` INT, IN `@PensionYear` INT, IN `@ActualPension` INT, IN `@TotalDeduction` INT, IN `@PensionType` TINYINT UNSIGNED,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@phf` BIGINT, IN `@pfsf` BIGINT,
  IN `@fa` BIGINT, IN `@it` BIGINT, IN `@cr` BIGINT, IN `@others` BIGINT, IN `@deathdate` VARCHAR(10))
BEGIN
  -- The audited bill of an individual pensioner (2 rows): the pension details, and the token marked audited at this level.
  INSERT INTO PensionBr (TokenNo, PenGroup, SanctionOrderNo, SanctionDate, BankCode, AccountNo, PpoNo, Name, DateOfRetirement, DateOfCommencement,
    ReEmployed, HealthFund, Fsf, DoublePension, DPBankCode, DPAccountNo, Category, PensionMonth, PensionYear, ActualPension, TotalDeduction,
    PensionType, PHF, PFSF, FA, IT, CR, Others, DeathDate, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@PenGroup`, `@SanctionOrderNo`, `@SanctionDate`, `@BankCode`, `@AccountNo`, `@PpoNo`, `@Name`, `@DateOfRetirement`,
    `@DateOfCommencement`, `@ReEmployed`, `@HealthFund`, `@Fsf`, `@DoublePension`, `@DPBankCode`, `@DPAccountNo`, `@Category`, `@PensionMonth`,
    `@PensionYear`, `@ActualPension`, `@TotalDeduction`, `@PensionType`, `@phf`, `@pfsf`, `@fa`, `@it`, `@cr`, `@others`, `@deathdate`,
    `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS PensionBRUpt;
DELIMITER //
CREATE PROCEDURE PensionBRUpt(IN `@TokenNo` BIGINT, IN `@PenGroup` VARCHAR(1), IN `@SanctionOrderNo` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@BankCode` VARCHAR(11),
  IN `@AccountNo` VARCHAR(20), IN `@PpoNo` VARCHAR(20), IN `@Name` VARCHAR(50), IN `@DateOfRetirement` VARCHAR(10), IN `@DateOfCommencement` VARCHAR(10),
  IN `@ReEmployed` CHAR(1), IN `@HealthFund` CHAR(1), IN `@Fsf` CHAR(1), IN `@DoublePension` CHAR(1), IN `@DPBankCode` VARCHAR(11), IN `@DPAccountNo` VARCHAR(20),
  IN `@Category` VARCHAR(2), IN `@PensionMonth` INT, IN `@PensionYear` INT, IN `@ActualPension` INT, IN `@TotalDeduction` INT, IN `@PensionType` TINYINT UNSIGNED,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@phf` BIGINT, IN `@pfsf` BIGINT,
  IN `@fa` BIGINT, IN `@it` BIGINT, IN `@cr` BIGINT, IN `@others` BIGINT, IN `@deathdate` VARCHAR(10))
BEGIN
  UPDATE PensionBr SET PenGroup = `@PenGroup`, SanctionOrderNo = `@SanctionOrderNo`, SanctionDate = `@SanctionDate`, BankCode = `@BankCode`,
    AccountNo = `@AccountNo`, PpoNo = `@PpoNo`, Name = `@Name`, DateOfRetirement = `@DateOfRetirement`, DateOfCommencement = `@DateOfCommencement`,
    ReEmployed = `@ReEmployed`, HealthFund = `@HealthFund`, Fsf = `@Fsf`, DoublePension = `@DoublePension`, DPBankCode = `@DPBankCode`,
    DPAccountNo = `@DPAccountNo`, Category = `@Category`, PensionMonth = `@PensionMonth`, PensionYear = `@PensionYear`,
    ActualPension = `@ActualPension`, TotalDeduction = `@TotalDeduction`, PensionType = `@PensionType`, PHF = `@phf`, PFSF = `@pfsf`, FA = `@fa`,
    IT = `@it`, CR = `@cr`, Others = `@others`, DeathDate = `@deathdate`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

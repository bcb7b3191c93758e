DROP PROCEDURE IF EXISTS GpfAispfBillUpt;
DELIMITER //
CREATE PROCEDURE GpfAispfBillUpt(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@EmpName` VARCHAR(100), IN `@DOB` DATETIME,
  IN `@DOR` DATETIME, IN `@Basic` INT, IN `@AgAmt` INT, IN `@Subs` INT, IN `@Refund` INT, IN `@Ida` INT, IN `@wDrawal` INT, IN `@BillNature` VARCHAR(1),
  IN `@CommencementDt` DATETIME, IN `@Category` VARCHAR(5), IN `@Purpose` INT, IN `@AmtSanctioned` INT, IN `@ConsAmt` BIGINT, IN `@PendAmt` INT,
  IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` DATETIME, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@BalAmount` BIGINT, IN `@Admissiableamt` BIGINT, IN `@NoofInstallments` INT)
BEGIN
  UPDATE GpfAispfBr SET GpfNo = `@GpfNo`, GpfSuffix = `@GpfSuffix`, EmpName = `@EmpName`, DOB = DATE(`@DOB`), DOR = DATE(`@DOR`), Basic = `@Basic`,
    AgAmt = `@AgAmt`, Subs = `@Subs`, Refund = `@Refund`, Ida = `@Ida`, wDrawal = `@wDrawal`, BillNature = `@BillNature`, CommencementDt = DATE(`@CommencementDt`),
    Category = `@Category`, Purpose = `@Purpose`, AmtSanctioned = `@AmtSanctioned`, ConsAmt = `@ConsAmt`, PendAmt = `@PendAmt`, SanctionOrder = `@SanctionOrder`,
    SanctionDate = DATE(`@SanctionDate`), BalAmount = `@BalAmount`, Admissiableamt = `@Admissiableamt`, NoofInstallments = `@NoofInstallments`,
    UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

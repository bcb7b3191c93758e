DROP PROCEDURE IF EXISTS GpfAispfBillIns;
DELIMITER //
CREATE PROCEDURE GpfAispfBillIns(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@EmpName` VARCHAR(100), IN `@DOB` VARCHAR(10),
  IN `@DOR` VARCHAR(10), IN `@Basic` INT, IN `@AgAmt` INT, IN `@Subs` INT, IN `@Refund` INT, IN `@Ida` INT, IN `@wDrawal` INT, IN `@BillNature` VARCHAR(1),
  IN `@CommencementDt` VARCHAR(10), IN `@Category` VARCHAR(5), IN `@Purpose` INT, IN `@AmtSanctioned` INT, IN `@ConsAmt` BIGINT, IN `@PendAmt` INT,
  IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@BalAmount` BIGINT, IN `@Admissiableamt` BIGINT, IN `@NoofInstallments` INT)
BEGIN
  INSERT INTO GpfAispfBr (TokenNo, GpfNo, GpfSuffix, EmpName, DOB, DOR, Basic, AgAmt, Subs, Refund, Ida, wDrawal, BillNature, CommencementDt, Category, Purpose,
    AmtSanctioned, ConsAmt, PendAmt, SanctionOrder, SanctionDate, BalAmount, Admissiableamt, NoofInstallments, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@GpfNo`, `@GpfSuffix`, `@EmpName`, STR_TO_DATE(NULLIF(`@DOB`, ''), '%d/%m/%Y'), STR_TO_DATE(NULLIF(`@DOR`, ''), '%d/%m/%Y'), `@Basic`, `@AgAmt`, `@Subs`, `@Refund`, `@Ida`, `@wDrawal`,
    `@BillNature`, STR_TO_DATE(NULLIF(`@CommencementDt`, ''), '%d/%m/%Y'), `@Category`, `@Purpose`, `@AmtSanctioned`, `@ConsAmt`, `@PendAmt`, `@SanctionOrder`, STR_TO_DATE(NULLIF(`@SanctionDate`, ''), '%d/%m/%Y'),
    `@BalAmount`, `@Admissiableamt`, `@NoofInstallments`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

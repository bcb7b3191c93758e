DROP PROCEDURE IF EXISTS HandLoomLoanBRUpt;
DELIMITER //
CREATE PROCEDURE HandLoomLoanBRUpt(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5),
  IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@LoanNatureID` VARCHAR(5), IN `@LoanAmount` BIGINT,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10),
  IN `@Noofinstallments` INT, IN `@Authority` VARCHAR(50), IN `@basic` BIGINT)
BEGIN
  UPDATE HandLoomLoanBr SET GPFNo = `@GPFNo`, GpfSuffix = `@GpfSuffix`, SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`,
    LoanNatureID = `@LoanNatureID`, LoanAmount = `@LoanAmount`, UserTypeId = `@UserTypeId`, UserID = `@UserID`, NoofInstallments =
    `@Noofinstallments`, Authority = `@Authority`, Basic = `@basic`
  WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS HandLoomLoanBRIns;
DELIMITER //
CREATE PROCEDURE HandLoomLoanBRIns(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5),
  IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@LoanNatureID` VARCHAR(5), IN `@LoanAmount` BIGINT,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10),
  IN `@Noofinstallments` INT, IN `@Authority` VARCHAR(50), IN `@basic` BIGINT)
BEGIN
  INSERT INTO HandLoomLoanBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, UserTypeId, UserID,
    NoofInstallments, Authority, Basic)
  VALUES (`@TokenNo`, `@GPFNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@LoanNatureID`, `@LoanAmount`, `@UserTypeId`, `@UserID`,
    `@Noofinstallments`, `@Authority`, `@basic`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

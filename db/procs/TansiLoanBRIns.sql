DROP PROCEDURE IF EXISTS TansiLoanBRIns;
DELIMITER //
CREATE PROCEDURE TansiLoanBRIns(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@SanctionOrder` VARCHAR(50),
  IN `@SanctionDate` VARCHAR(10), IN `@LoanNatureID` VARCHAR(5), IN `@LoanAmount` BIGINT, IN `@billSub1` VARCHAR(6),
  IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@NoofInstallments` VARCHAR(10))
BEGIN
  INSERT INTO TansiLoanBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, UserTypeId, UserID, NoofInstallments)
  VALUES (`@TokenNo`, `@GPFNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@LoanNatureID`, `@LoanAmount`, `@UserTypeId`, `@UserID`,
    `@NoofInstallments`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS EducationAdvBRUpt;
DELIMITER //
CREATE PROCEDURE EducationAdvBRUpt(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@SanctionOrder` VARCHAR(50),
  IN `@SanctionDate` VARCHAR(10), IN `@LoanNatureID` VARCHAR(5), IN `@LoanAmount` INT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@NoofInstallments` VARCHAR(10))
BEGIN
  UPDATE EducationAdvBr SET GPFNo = `@GPFNo`, GpfSuffix = `@GpfSuffix`, SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`,
    LoanNatureID = `@LoanNatureID`, LoanAmount = `@LoanAmount`, NoofInstallments = `@NoofInstallments`, UserTypeId = `@UserTypeId`, UserID = `@UserID`
  WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS EducationAdvBRIns;
DELIMITER //
CREATE PROCEDURE EducationAdvBRIns(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@SanctionOrder` VARCHAR(50),
  IN `@SanctionDate` VARCHAR(10), IN `@LoanNatureID` VARCHAR(5), IN `@LoanAmount` INT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@NoofInstallments` VARCHAR(10))
BEGIN
  INSERT INTO EducationAdvBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, NoofInstallments, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@GPFNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@LoanNatureID`, `@LoanAmount`, `@NoofInstallments`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

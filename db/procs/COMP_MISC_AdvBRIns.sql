DROP PROCEDURE IF EXISTS COMP_MISC_AdvBRIns;
DELIMITER //
CREATE PROCEDURE COMP_MISC_AdvBRIns(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@SanctionOrder` VARCHAR(50),
  IN `@SanctionDate` VARCHAR(10), IN `@Basic` BIGINT, IN `@Name` VARCHAR(100), IN `@Designation` VARCHAR(100), IN `@LoanAmount` BIGINT,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@noofinstallments` INT)
BEGIN
  INSERT INTO CompMiscAdvBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, Basic, Name, Designation, LoanAmount, NoofInstallments, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@GPFNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@Basic`, `@Name`, `@Designation`, `@LoanAmount`, `@noofinstallments`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

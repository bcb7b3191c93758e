DROP PROCEDURE IF EXISTS COMP_MISC_AdvBRUpt;
DELIMITER //
CREATE PROCEDURE COMP_MISC_AdvBRUpt(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@SanctionOrder` VARCHAR(50),
  IN `@SanctionDate` VARCHAR(10), IN `@Basic` BIGINT, IN `@Name` VARCHAR(100), IN `@Designation` VARCHAR(100), IN `@LoanAmount` BIGINT,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@noofinstallments` INT)
BEGIN
  UPDATE CompMiscAdvBr SET GPFNo = `@GPFNo`, GpfSuffix = `@GpfSuffix`, SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`, Basic = `@Basic`,
    Name = `@Name`, Designation = `@Designation`, LoanAmount = `@LoanAmount`, NoofInstallments = `@noofinstallments`, UserTypeId = `@UserTypeId`, UserID = `@UserID`
  WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS MotorCarAdvBRUpt;
DELIMITER //
CREATE PROCEDURE MotorCarAdvBRUpt(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5),
  IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@LoanNatureID` VARCHAR(5), IN `@Basic` BIGINT,
  IN `@Name` VARCHAR(100), IN `@Designation` VARCHAR(100), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@dtFundByCTA` VARCHAR(10), IN `@NoofInstallments` VARCHAR(10))
BEGIN
  UPDATE MotorCarAdvBr SET GPFNo = `@GPFNo`, GpfSuffix = `@GpfSuffix`, SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`,
    LoanNatureID = `@LoanNatureID`, Basic = `@Basic`, Name = `@Name`, Designation = `@Designation`, UserTypeId = `@UserTypeId`, UserID =
    `@UserID`, dtFundByCTA = `@dtFundByCTA`, NoofInstallments = `@NoofInstallments`
  WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

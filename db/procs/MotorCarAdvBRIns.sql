DROP PROCEDURE IF EXISTS MotorCarAdvBRIns;
DELIMITER //
CREATE PROCEDURE MotorCarAdvBRIns(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5),
  IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@LoanNatureID` VARCHAR(5), IN `@Basic` BIGINT,
  IN `@Name` VARCHAR(100), IN `@Designation` VARCHAR(100), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@dtFundByCTA` VARCHAR(10), IN `@NoofInstallments` VARCHAR(10))
BEGIN
  INSERT INTO MotorCarAdvBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, Basic, Name, Designation, UserTypeId, UserID,
    dtFundByCTA, NoofInstallments)
  VALUES (`@TokenNo`, `@GPFNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@LoanNatureID`, `@Basic`, `@Name`, `@Designation`,
    `@UserTypeId`, `@UserID`, `@dtFundByCTA`, `@NoofInstallments`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

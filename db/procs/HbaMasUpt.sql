DROP PROCEDURE IF EXISTS HbaMasUpt;
DELIMITER //
CREATE PROCEDURE HbaMasUpt(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@SanctionOrder` VARCHAR(50),
  IN `@SanctionDate` VARCHAR(10), IN `@HbaType` VARCHAR(10), IN `@BasicPay` DECIMAL(12,2), IN `@Name` VARCHAR(100), IN `@Designation` VARCHAR(100),
  IN `@SanctionAmount` DECIMAL(12,2), IN `@ReleaseOrder` VARCHAR(20), IN `@ReleaseDate` VARCHAR(10), IN `@ReleaseAmount` DECIMAL(12,2),
  IN `@InstallmentNo` INT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE HbaMas SET GPFNo = `@GPFNo`, GpfSuffix = `@GpfSuffix`, SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`, HbaType = `@HbaType`,
    BasicPay = `@BasicPay`, Name = `@Name`, Designation = `@Designation`, SanctionAmount = `@SanctionAmount`, ReleaseOrder = `@ReleaseOrder`,
    ReleaseDate = `@ReleaseDate`, ReleaseAmount = `@ReleaseAmount`, InstallmentNo = `@InstallmentNo`, UserTypeId = `@UserTypeId`, UserID = `@UserID`
  WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

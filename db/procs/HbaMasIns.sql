DROP PROCEDURE IF EXISTS HbaMasIns;
DELIMITER //
CREATE PROCEDURE HbaMasIns(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@SanctionOrder` VARCHAR(50),
  IN `@SanctionDate` VARCHAR(10), IN `@HbaType` VARCHAR(10), IN `@BasicPay` DECIMAL(12,2), IN `@Name` VARCHAR(100), IN `@Designation` VARCHAR(100),
  IN `@SanctionAmount` DECIMAL(12,2), IN `@ReleaseOrder` VARCHAR(20), IN `@ReleaseDate` VARCHAR(10), IN `@ReleaseAmount` DECIMAL(12,2),
  IN `@InstallmentNo` INT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  INSERT INTO HbaMas (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, HbaType, BasicPay, Name, Designation, SanctionAmount,
    ReleaseOrder, ReleaseDate, ReleaseAmount, InstallmentNo, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@GPFNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@HbaType`, `@BasicPay`, `@Name`, `@Designation`, `@SanctionAmount`,
    `@ReleaseOrder`, `@ReleaseDate`, `@ReleaseAmount`, `@InstallmentNo`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

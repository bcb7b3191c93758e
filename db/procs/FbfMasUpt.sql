DROP PROCEDURE IF EXISTS FbfMasUpt;
DELIMITER //
CREATE PROCEDURE FbfMasUpt(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(50), IN `@GpfSuffix` VARCHAR(5), IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10),
  IN `@TypeofClaim` VARCHAR(1), IN `@BillAmount` DECIMAL(12, 2), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@DeathDate` VARCHAR(10))
BEGIN
  UPDATE FbfBr SET GPFNo = `@GPFNo`, GpfSuffix = `@GpfSuffix`, SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`, TypeofClaim = `@TypeofClaim`,
    BillAmount = `@BillAmount`, DeathDate = `@DeathDate`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

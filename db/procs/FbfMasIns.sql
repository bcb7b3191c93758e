DROP PROCEDURE IF EXISTS FbfMasIns;
DELIMITER //
CREATE PROCEDURE FbfMasIns(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(50), IN `@GpfSuffix` VARCHAR(5), IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10),
  IN `@TypeofClaim` VARCHAR(1), IN `@BillAmount` DECIMAL(12, 2), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@DeathDate` VARCHAR(10))
BEGIN
  INSERT INTO FbfBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, TypeofClaim, BillAmount, DeathDate, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@GPFNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@TypeofClaim`, `@BillAmount`, `@DeathDate`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS FbfMasIns;
DELIMITER //
CREATE PROCEDURE FbfMasIns(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(50), IN `@GpfSuffix` VARCHAR(5), IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10),
  IN `@TypeofClaim` VARCHAR(1), IN `@BillAmount` DECIMAL(12, 2), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@DeathDate` VARCHAR(10))
BEGIN
  INSERT INTO FbfBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, TypeofClaim, BillAmount, DeathDate, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@GPFNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@TypeofClaim`, `@BillAmount`, `@DeathDate`, `@UserTypeId`, `@UserID`);
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

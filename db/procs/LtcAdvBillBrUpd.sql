DROP PROCEDURE IF EXISTS LtcAdvBillBrUpd;
DELIMITER //
CREATE PROCEDURE LtcAdvBillBrUpd(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5),
  IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@Basic` BIGINT, IN `@BlockYear` VARCHAR(9), IN `@AdvDrawn` BIGINT,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Code` INT)
BEGIN
  UPDATE LtcAdvBillBr SET GpfNo = `@GpfNo`, GpfSuffix = `@GpfSuffix`, SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`, Basic =
    `@Basic`, BlockYear = `@BlockYear`, AdvDrawn = `@AdvDrawn`, UserTypeId = `@UserTypeId`, UserID = `@UserID`, Code = `@Code`
  WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

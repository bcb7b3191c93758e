DROP PROCEDURE IF EXISTS LtcAdvBillBrIns;
DELIMITER //
CREATE PROCEDURE LtcAdvBillBrIns(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5),
  IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@Basic` BIGINT, IN `@BlockYear` VARCHAR(9), IN `@AdvDrawn` BIGINT,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Code` INT)
BEGIN
  INSERT INTO LtcAdvBillBr (TokenNo, GpfNo, GpfSuffix, SanctionOrder, SanctionDate, Basic, BlockYear, AdvDrawn, UserTypeId, UserID, Code)
  VALUES (`@TokenNo`, `@GpfNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@Basic`, `@BlockYear`, `@AdvDrawn`, `@UserTypeId`, `@UserID`,
    `@Code`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

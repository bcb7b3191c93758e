DROP PROCEDURE IF EXISTS Per_AdvanceUpt;
DELIMITER //
CREATE PROCEDURE Per_AdvanceUpt(IN `@TokenNo` BIGINT, IN `@SanctionOrderNo` VARCHAR(50), IN `@SanctionDate` VARCHAR(10),
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10),
  IN `@Article99` VARCHAR(1), IN `@WorkCode` VARCHAR(22))
BEGIN
  UPDATE Per_AdvanceBr SET SanctionOrderNo = `@SanctionOrderNo`, SanctionDate = `@SanctionDate`, UserTypeId = `@UserTypeId`, UserID = `@UserID`,
    Article99 = `@Article99`, WorkCode = `@WorkCode`
  WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

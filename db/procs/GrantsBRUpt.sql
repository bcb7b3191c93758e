DROP PROCEDURE IF EXISTS GrantsBRUpt;
DELIMITER //
CREATE PROCEDURE GrantsBRUpt(IN `@TokenNo` BIGINT, IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Grossamt` BIGINT, IN `@Deductionamt` BIGINT)
BEGIN
  UPDATE GrantsBr SET SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`, Grossamt = `@Grossamt`, Deductionamt = `@Deductionamt`,
    UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

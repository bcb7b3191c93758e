DROP PROCEDURE IF EXISTS GrantIRUpt;
DELIMITER //
CREATE PROCEDURE GrantIRUpt(IN `@TokenNo` BIGINT, IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Totalamt` BIGINT, IN `@drawamt` BIGINT, IN `@balance` BIGINT)
BEGIN
  UPDATE GrantsBr SET SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`, Totalamt = `@Totalamt`, drawamt = `@drawamt`,
    balance = `@balance`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GrantIRIns;
DELIMITER //
CREATE PROCEDURE GrantIRIns(IN `@TokenNo` BIGINT, IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Totalamt` BIGINT, IN `@drawamt` BIGINT, IN `@balance` BIGINT)
BEGIN
  INSERT INTO GrantsBr (TokenNo, SanctionOrder, SanctionDate, Totalamt, drawamt, balance, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@SanctionOrder`, `@SanctionDate`, `@Totalamt`, `@drawamt`, `@balance`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

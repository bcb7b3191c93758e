DROP PROCEDURE IF EXISTS GrantsBRIns;
DELIMITER //
CREATE PROCEDURE GrantsBRIns(IN `@TokenNo` BIGINT, IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Grossamt` BIGINT, IN `@Deductionamt` BIGINT)
BEGIN
  INSERT INTO GrantsBr (TokenNo, SanctionOrder, SanctionDate, Grossamt, Deductionamt, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@SanctionOrder`, `@SanctionDate`, `@Grossamt`, `@Deductionamt`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GrantsBRIns;
DELIMITER //
-- Called with the gross and deductions (GrantsBill) or with the sanctioned, drawn and balance amounts (grantIR); the other set is NULL.
CREATE PROCEDURE GrantsBRIns(IN `@TokenNo` BIGINT, IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Grossamt` BIGINT, IN `@Deductionamt` BIGINT, IN `@Totalamt` BIGINT, IN `@drawamt` BIGINT,
  IN `@balance` BIGINT)
BEGIN
  INSERT INTO GrantsBr (TokenNo, SanctionOrder, SanctionDate, Grossamt, Deductionamt, Totalamt, drawamt, balance, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@SanctionOrder`, `@SanctionDate`, `@Grossamt`, `@Deductionamt`, `@Totalamt`, `@drawamt`, `@balance`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

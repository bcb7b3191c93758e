DROP PROCEDURE IF EXISTS GrantsBRIns;
DELIMITER //
-- Called with the gross and deductions (GrantsBill) or with the sanctioned, drawn and balance amounts (grantIR); the other set is NULL.
CREATE PROCEDURE GrantsBRIns(IN `@TokenNo` BIGINT, IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Grossamt` BIGINT, IN `@Deductionamt` BIGINT, IN `@Totalamt` BIGINT, IN `@drawamt` BIGINT,
  IN `@balance` BIGINT)
BEGIN
  INSERT INTO GrantsBr (TokenNo, SanctionOrder, SanctionDate, Grossamt, Deductionamt, Totalamt, drawamt, balance, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@SanctionOrder`, `@SanctionDate`, `@Grossamt`, `@Deductionamt`, `@Totalamt`, `@drawamt`, `@balance`, `@UserTypeId`, `@UserID`);
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

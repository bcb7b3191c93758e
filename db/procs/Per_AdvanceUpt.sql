DROP PROCEDURE IF EXISTS Per_AdvanceUpt;
DELIMITER //
CREATE PROCEDURE Per_AdvanceUpt(IN `@TokenNo` BIGINT, IN `@SanctionOrderNo` VARCHAR(50), IN `@SanctionDate` VARCHAR(10),
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10),
  IN `@Article99` VARCHAR(1), IN `@WorkCode` VARCHAR(22))
BEGIN
  UPDATE Per_AdvanceBr SET SanctionOrderNo = `@SanctionOrderNo`, SanctionDate = `@SanctionDate`, UserTypeId = `@UserTypeId`, UserID = `@UserID`,
    Article99 = `@Article99`, WorkCode = `@WorkCode`
  WHERE TokenNo = `@TokenNo`;
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

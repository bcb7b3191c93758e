DROP PROCEDURE IF EXISTS MedicalBillBrUpd;
DELIMITER //
CREATE PROCEDURE MedicalBillBrUpd(IN `@TokenNo` BIGINT, IN `@AmtClaimed` BIGINT, IN `@AmtSanctioned` BIGINT, IN `@billSub1` VARCHAR(6),
  IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE MedicalBillBr SET AmtClaimed = `@AmtClaimed`, AmtSanctioned = `@AmtSanctioned`, UserTypeId = `@UserTypeId`, UserID = `@UserID`
  WHERE TokenNo = `@TokenNo`;
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

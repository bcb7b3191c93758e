DROP PROCEDURE IF EXISTS MedicalBillBrIns;
DELIMITER //
CREATE PROCEDURE MedicalBillBrIns(IN `@TokenNo` BIGINT, IN `@AmtClaimed` BIGINT, IN `@AmtSanctioned` BIGINT, IN `@billSub1` VARCHAR(6),
  IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  INSERT INTO MedicalBillBr (TokenNo, AmtClaimed, AmtSanctioned, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@AmtClaimed`, `@AmtSanctioned`, `@UserTypeId`, `@UserID`);
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

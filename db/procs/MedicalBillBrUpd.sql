DROP PROCEDURE IF EXISTS MedicalBillBrUpd;
DELIMITER //
CREATE PROCEDURE MedicalBillBrUpd(IN `@TokenNo` BIGINT, IN `@AmtClaimed` BIGINT, IN `@AmtSanctioned` BIGINT, IN `@billSub1` VARCHAR(6),
  IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE MedicalBillBr SET AmtClaimed = `@AmtClaimed`, AmtSanctioned = `@AmtSanctioned`, UserTypeId = `@UserTypeId`, UserID = `@UserID`
  WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

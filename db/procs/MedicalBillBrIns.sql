DROP PROCEDURE IF EXISTS MedicalBillBrIns;
DELIMITER //
CREATE PROCEDURE MedicalBillBrIns(IN `@TokenNo` BIGINT, IN `@AmtClaimed` BIGINT, IN `@AmtSanctioned` BIGINT, IN `@billSub1` VARCHAR(6),
  IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  INSERT INTO MedicalBillBr (TokenNo, AmtClaimed, AmtSanctioned, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@AmtClaimed`, `@AmtSanctioned`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

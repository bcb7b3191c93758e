DROP PROCEDURE IF EXISTS Per_AdvanceIns;
DELIMITER //
CREATE PROCEDURE Per_AdvanceIns(IN `@TokenNo` BIGINT, IN `@SanctionOrderNo` VARCHAR(50), IN `@SanctionDate` VARCHAR(10),
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10),
  IN `@Article99` VARCHAR(1), IN `@WorkCode` VARCHAR(22))
BEGIN
  INSERT INTO Per_AdvanceBr (TokenNo, SanctionOrderNo, SanctionDate, UserTypeId, UserID, Article99, WorkCode)
  VALUES (`@TokenNo`, `@SanctionOrderNo`, `@SanctionDate`, `@UserTypeId`, `@UserID`, `@Article99`, `@WorkCode`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

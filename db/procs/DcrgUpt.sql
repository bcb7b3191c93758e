DROP PROCEDURE IF EXISTS DcrgUpt;
DELIMITER //
CREATE PROCEDURE DcrgUpt(IN `@TokenNo` BIGINT, IN `@PPONumber` VARCHAR(15), IN `@SanctionOrderNo` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@Name` VARCHAR(40),
  IN `@DateOfRetirement` VARCHAR(10), IN `@DateOfDeath` VARCHAR(10), IN `@PensionType` TINYINT UNSIGNED, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Deduction` INT, IN `@DCRGType` CHAR(1))
BEGIN
  UPDATE DcrgBr SET PPONumber = `@PPONumber`, Name = `@Name`, SanctionOrderNo = `@SanctionOrderNo`, SanctionDate = `@SanctionDate`,
    DateOfRetirement = NULLIF(`@DateOfRetirement`, ''), DateOfDeath = NULLIF(`@DateOfDeath`, ''), Deduction = `@Deduction`, DCRGType = `@DCRGType`,
    PensionType = `@PensionType`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

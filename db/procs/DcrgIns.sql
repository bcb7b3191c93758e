DROP PROCEDURE IF EXISTS DcrgIns;
DELIMITER //
CREATE PROCEDURE DcrgIns(IN `@TokenNo` BIGINT, IN `@PPONumber` VARCHAR(15), IN `@SanctionOrderNo` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@Name` VARCHAR(40),
  IN `@DateOfRetirement` VARCHAR(10), IN `@DateOfDeath` VARCHAR(10), IN `@PensionType` TINYINT UNSIGNED, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Deduction` INT, IN `@DCRGType` CHAR(1))
BEGIN
  INSERT INTO DcrgBr (TokenNo, PPONumber, Name, SanctionOrderNo, SanctionDate, DateOfRetirement, DateOfDeath, Deduction, DCRGType, PensionType, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@PPONumber`, `@Name`, `@SanctionOrderNo`, `@SanctionDate`, NULLIF(`@DateOfRetirement`, ''), NULLIF(`@DateOfDeath`, ''), `@Deduction`, `@DCRGType`,
    `@PensionType`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS ELIns;
DELIMITER //
CREATE PROCEDURE ELIns(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(10), IN `@GpfSuffix` VARCHAR(5), IN `@Name` VARCHAR(40), IN `@SanctionOrderNo` VARCHAR(50),
  IN `@SanctionDate` VARCHAR(10), IN `@ELDays` INT, IN `@ELAmount` INT, IN `@ELPADays` INT, IN `@ELPAAmount` INT, IN `@PensionType` TINYINT UNSIGNED,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  INSERT INTO ELBr (TokenNo, GpfNo, GpfSuffix, Name, SanctionOrderNo, SanctionDate, ELDays, ELAmount, ELPADays, ELPAAmount, PensionType, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@GpfNo`, `@GpfSuffix`, `@Name`, `@SanctionOrderNo`, `@SanctionDate`, `@ELDays`, `@ELAmount`, `@ELPADays`, `@ELPAAmount`, `@PensionType`, `@UserTypeId`, `@UserID`);
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

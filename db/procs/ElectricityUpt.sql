DROP PROCEDURE IF EXISTS ElectricityUpt;
DELIMITER //
CREATE PROCEDURE ElectricityUpt(`@TokenNo` BIGINT, `@OfficeCode` VARCHAR(11), `@FromMonth` INT, `@ToMonth` INT, `@PaidYear` INT,
  `@PreviousReading` INT, `@CurrentReading` INT, `@BillDate` VARCHAR(10), `@MeterNo` VARCHAR(10), `@billSub1` VARCHAR(6),
  `@billSub2` VARCHAR(6), `@UserTypeId` TINYINT UNSIGNED, `@UserID` VARCHAR(10), `@DeptCode` VARCHAR(4), `@Amount` DOUBLE)
BEGIN
  UPDATE ElectricityBr SET OfficeCode = `@OfficeCode`, FromMonth = `@FromMonth`, ToMonth = `@ToMonth`, PaidYear = `@PaidYear`,
    PreviousReading = `@PreviousReading`, CurrentReading = `@CurrentReading`, BillDate = `@BillDate`, UserTypeId = `@UserTypeId`,
    UserID = `@UserID`, DeptCode = `@DeptCode`, Amount = ROUND(`@Amount`)
  WHERE TokenNo = `@TokenNo` AND MeterNo = `@MeterNo`;
  UPDATE CounterStage SET BillSub1 = IFNULL(NULLIF(`@billSub1`, ''), BillSub1), BillSub2 = IFNULL(NULLIF(`@billSub2`, ''), BillSub2),
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

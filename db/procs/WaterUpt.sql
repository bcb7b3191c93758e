DROP PROCEDURE IF EXISTS WaterUpt;
DELIMITER //
CREATE PROCEDURE WaterUpt(IN `@TokenNo` BIGINT, IN `@OfficeCode` VARCHAR(11), IN `@MeterNo` VARCHAR(10), IN `@PaidMonth` INT,
  IN `@PaidYear` INT, IN `@PreviousReading` INT, IN `@CurrentReading` INT, IN `@BillDate` VARCHAR(10), IN `@billSub1` VARCHAR(6),
  IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE WaterBr SET OfficeCode = `@OfficeCode`, MeterNo = `@MeterNo`, PaidMonth = `@PaidMonth`, PaidYear = `@PaidYear`, PreviousReading =
    `@PreviousReading`, CurrentReading = `@CurrentReading`, BillDate = `@BillDate`, UserTypeId = `@UserTypeId`, UserID = `@UserID`
  WHERE TokenNo = `@TokenNo`;
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS WaterUpt;
DELIMITER //
CREATE PROCEDURE WaterUpt(IN `@TokenNo` BIGINT, IN `@OfficeCode` VARCHAR(11), IN `@MeterNo` VARCHAR(10), IN `@PaidMonth` INT,
  IN `@PaidYear` INT, IN `@PreviousReading` INT, IN `@CurrentReading` INT, IN `@BillDate` VARCHAR(10), IN `@billSub1` VARCHAR(6),
  IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE WaterBr SET OfficeCode = `@OfficeCode`, MeterNo = `@MeterNo`, PaidMonth = `@PaidMonth`, PaidYear = `@PaidYear`, PreviousReading =
    `@PreviousReading`, CurrentReading = `@CurrentReading`, BillDate = `@BillDate`, UserTypeId = `@UserTypeId`, UserID = `@UserID`
  WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS WaterIns;
DELIMITER //
CREATE PROCEDURE WaterIns(IN `@TokenNo` BIGINT, IN `@OfficeCode` VARCHAR(11), IN `@MeterNo` VARCHAR(10), IN `@PaidMonth` INT,
  IN `@PaidYear` INT, IN `@PreviousReading` INT, IN `@CurrentReading` INT, IN `@BillDate` VARCHAR(10), IN `@billSub1` VARCHAR(6),
  IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  INSERT INTO WaterBr (TokenNo, OfficeCode, MeterNo, PaidMonth, PaidYear, PreviousReading, CurrentReading, BillDate, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@OfficeCode`, `@MeterNo`, `@PaidMonth`, `@PaidYear`, `@PreviousReading`, `@CurrentReading`, `@BillDate`, `@UserTypeId`,
    `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

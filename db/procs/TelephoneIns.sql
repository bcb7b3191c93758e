DROP PROCEDURE IF EXISTS TelephoneIns;
DELIMITER //
CREATE PROCEDURE TelephoneIns(IN `@TokenNo` BIGINT, IN `@OfficeCode` VARCHAR(11), IN `@PaidMonth` INT, IN `@PaidYear` INT,
  IN `@PreviousReading` BIGINT, IN `@CurrentReading` BIGINT, IN `@BillDate` VARCHAR(10), IN `@ChallanNo` VARCHAR(20),
  IN `@ChallanDate` VARCHAR(10), IN `@ChallanAmount` BIGINT, IN `@TelephoneNo` VARCHAR(12), IN `@DuplicateFlag` CHAR(1),
  IN `@ChallanFlag` CHAR(1), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10))
BEGIN
  INSERT INTO TelephoneBr (TokenNo, OfficeCode, PaidMonth, PaidYear, PreviousReading, CurrentReading, BillDate, ChallanNo, ChallanDate,
    ChallanAmount, TelephoneNo, DuplicateFlag, ChallanFlag, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@OfficeCode`, `@PaidMonth`, `@PaidYear`, `@PreviousReading`, `@CurrentReading`, `@BillDate`, `@ChallanNo`, `@ChallanDate`,
    `@ChallanAmount`, `@TelephoneNo`, `@DuplicateFlag`, `@ChallanFlag`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

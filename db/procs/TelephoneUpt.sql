DROP PROCEDURE IF EXISTS TelephoneUpt;
DELIMITER //
CREATE PROCEDURE TelephoneUpt(IN `@TokenNo` BIGINT, IN `@OfficeCode` VARCHAR(11), IN `@PaidMonth` INT, IN `@PaidYear` INT,
  IN `@PreviousReading` BIGINT, IN `@CurrentReading` BIGINT, IN `@BillDate` VARCHAR(10), IN `@ChallanNo` VARCHAR(20),
  IN `@ChallanDate` VARCHAR(10), IN `@ChallanAmount` BIGINT, IN `@TelephoneNo` VARCHAR(12), IN `@DuplicateFlag` CHAR(1),
  IN `@ChallanFlag` CHAR(1), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE TelephoneBr SET OfficeCode = `@OfficeCode`, PaidMonth = `@PaidMonth`, PaidYear = `@PaidYear`, PreviousReading = `@PreviousReading`,
    CurrentReading = `@CurrentReading`, BillDate = `@BillDate`, ChallanNo = `@ChallanNo`, ChallanDate = `@ChallanDate`, ChallanAmount =
    `@ChallanAmount`, TelephoneNo = `@TelephoneNo`, DuplicateFlag = `@DuplicateFlag`, ChallanFlag = `@ChallanFlag`,
    UserTypeId = `@UserTypeId`, UserID = `@UserID`
  WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

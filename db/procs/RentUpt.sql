DROP PROCEDURE IF EXISTS RentUpt;
DELIMITER //
CREATE PROCEDURE RentUpt(IN `@TokenNo` BIGINT, IN `@OfficeCode` VARCHAR(11), IN `@MonthFrom` INT, IN `@YearFrom` INT, IN `@MonthTo` INT,
  IN `@YearTo` INT, IN `@ITax` INT, IN `@rentamt` INT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE RentBr SET OfficeCode = `@OfficeCode`, MonthFrom = `@MonthFrom`, YearFrom = `@YearFrom`, MonthTo = `@MonthTo`, YearTo = `@YearTo`, ITax
    = `@ITax`, rentamt = `@rentamt`, UserTypeId = `@UserTypeId`, UserID = `@UserID`
  WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

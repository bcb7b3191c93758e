DROP PROCEDURE IF EXISTS RentIns;
DELIMITER //
CREATE PROCEDURE RentIns(IN `@TokenNo` BIGINT, IN `@OfficeCode` VARCHAR(11), IN `@MonthFrom` INT, IN `@YearFrom` INT, IN `@MonthTo` INT,
  IN `@YearTo` INT, IN `@ITax` INT, IN `@rentamt` INT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  INSERT INTO RentBr (TokenNo, OfficeCode, MonthFrom, YearFrom, MonthTo, YearTo, ITax, rentamt, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@OfficeCode`, `@MonthFrom`, `@YearFrom`, `@MonthTo`, `@YearTo`, `@ITax`, `@rentamt`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

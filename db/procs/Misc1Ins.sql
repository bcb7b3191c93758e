DROP PROCEDURE IF EXISTS Misc1Ins;
DELIMITER //
CREATE PROCEDURE Misc1Ins(IN `@TokenNo` BIGINT, IN `@gpfnumber` VARCHAR(10), IN `@gpfsuffix` VARCHAR(5), IN `@fromdate` VARCHAR(10), IN `@todate` VARCHAR(10),
  IN `@Amount` BIGINT, IN `@ename` VARCHAR(50), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@Article99` VARCHAR(1))
BEGIN
  -- The audited miscellaneous claim (2 rows): the claimant and period, and the token marked audited at this level.
  INSERT INTO MiscBr (TokenNo, GpfNo, GpfSuffix, FromDate, ToDate, Amount, EName, Article99, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@gpfnumber`, `@gpfsuffix`, `@fromdate`, `@todate`, `@Amount`, `@ename`, `@Article99`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

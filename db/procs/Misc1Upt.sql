DROP PROCEDURE IF EXISTS Misc1Upt;
DELIMITER //
CREATE PROCEDURE Misc1Upt(IN `@TokenNo` BIGINT, IN `@gpfnumber` VARCHAR(10), IN `@gpfsuffix` VARCHAR(5), IN `@fromdate` VARCHAR(10), IN `@todate` VARCHAR(10),
  IN `@Amount` BIGINT, IN `@ename` VARCHAR(50), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@Article99` VARCHAR(1))
BEGIN
  UPDATE MiscBr SET GpfNo = `@gpfnumber`, GpfSuffix = `@gpfsuffix`, FromDate = `@fromdate`, ToDate = `@todate`, Amount = `@Amount`,
    EName = `@ename`, Article99 = `@Article99`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

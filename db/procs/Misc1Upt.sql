DROP PROCEDURE IF EXISTS Misc1Upt;
DELIMITER //
CREATE PROCEDURE Misc1Upt(IN `@TokenNo` BIGINT, IN `@gpfnumber` VARCHAR(10), IN `@gpfsuffix` VARCHAR(5), IN `@fromdate` VARCHAR(10), IN `@todate` VARCHAR(10),
  IN `@Amount` BIGINT, IN `@ename` VARCHAR(50), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@Article99` VARCHAR(1))
BEGIN
  UPDATE MiscBr SET GpfNo = `@gpfnumber`, GpfSuffix = `@gpfsuffix`, FromDate = `@fromdate`, ToDate = `@todate`, Amount = `@Amount`,
    EName = `@ename`, Article99 = `@Article99`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

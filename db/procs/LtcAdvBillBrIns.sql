DROP PROCEDURE IF EXISTS LtcAdvBillBrIns;
DELIMITER //
CREATE PROCEDURE LtcAdvBillBrIns(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5),
  IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@Basic` BIGINT, IN `@BlockYear` VARCHAR(9), IN `@AdvDrawn` BIGINT,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Code` INT)
BEGIN
  INSERT INTO LtcAdvBillBr (TokenNo, GpfNo, GpfSuffix, SanctionOrder, SanctionDate, Basic, BlockYear, AdvDrawn, UserTypeId, UserID, Code)
  VALUES (`@TokenNo`, `@GpfNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@Basic`, `@BlockYear`, `@AdvDrawn`, `@UserTypeId`, `@UserID`,
    `@Code`);
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

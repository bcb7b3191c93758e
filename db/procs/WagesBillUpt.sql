DROP PROCEDURE IF EXISTS WagesBillUpt;
DELIMITER //
CREATE PROCEDURE WagesBillUpt(IN `@TokenNo` BIGINT, IN `@BillMonth` INT, IN `@BillYear` INT, IN `@Gross` INT, IN `@Deductions` INT,
  IN `@BillType` VARCHAR(1), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE WagesBill SET BillMonth = `@BillMonth`, BillYear = `@BillYear`, Gross = `@Gross`, Deductions = `@Deductions`, BillType = `@BillType`,
    UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

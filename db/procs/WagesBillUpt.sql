DROP PROCEDURE IF EXISTS WagesBillUpt;
DELIMITER //
CREATE PROCEDURE WagesBillUpt(IN `@TokenNo` BIGINT, IN `@BillMonth` INT, IN `@BillYear` INT, IN `@Gross` INT, IN `@Deductions` INT,
  IN `@BillType` VARCHAR(1), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE WagesBill SET BillMonth = `@BillMonth`, BillYear = `@BillYear`, Gross = `@Gross`, Deductions = `@Deductions`, BillType = `@BillType`,
    UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

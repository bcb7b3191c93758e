DROP PROCEDURE IF EXISTS PayBillUpdate;
DELIMITER //
CREATE PROCEDURE PayBillUpdate(IN `@TokenNo` BIGINT, IN `@BillMonth` INT, IN `@BillYear` INT, IN `@Gross` BIGINT, IN `@Deductions` BIGINT,
  IN `@PTax` BIGINT, IN `@NSDTotal` BIGINT, IN `@BillType` VARCHAR(1), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Tomonth` INT, IN `@Toyear` INT, IN `@NOdays` INT, IN `@Rate` INT)
BEGIN
  UPDATE PayBill SET BillMonth = `@BillMonth`, BillYear = `@BillYear`, Gross = `@Gross`, Deductions = `@Deductions`, PTax = `@PTax`,
    NSDTotal = `@NSDTotal`, BillType = `@BillType`, ToMonth = `@Tomonth`, ToYear = `@Toyear`, NOdays = `@NOdays`, Rate = `@Rate`,
    UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS PayBillIns;
DELIMITER //
CREATE PROCEDURE PayBillIns(IN `@TokenNo` BIGINT, IN `@BillMonth` INT, IN `@BillYear` INT, IN `@Gross` BIGINT, IN `@Deductions` BIGINT,
  IN `@PTax` BIGINT, IN `@NSDTotal` BIGINT, IN `@BillType` VARCHAR(1), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@Tomonth` INT, IN `@Toyear` INT, IN `@NOdays` INT, IN `@Rate` INT)
BEGIN
  -- The audited pay bill (2 rows): its period and amounts, and the token marked audited at this level with its sub-categories.
  INSERT INTO PayBill (TokenNo, BillMonth, BillYear, Gross, Deductions, PTax, NSDTotal, BillType, ToMonth, ToYear, NOdays, Rate, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@BillMonth`, `@BillYear`, `@Gross`, `@Deductions`, `@PTax`, `@NSDTotal`, `@BillType`, `@Tomonth`, `@Toyear`, `@NOdays`, `@Rate`,
    `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

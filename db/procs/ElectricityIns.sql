DROP PROCEDURE IF EXISTS ElectricityIns;
DELIMITER //
CREATE PROCEDURE ElectricityIns(`@TokenNo` BIGINT, `@OfficeCode` VARCHAR(11), `@FromMonth` INT, `@ToMonth` INT, `@PaidYear` INT,
  `@PreviousReading` INT, `@CurrentReading` INT, `@BillDate` VARCHAR(10), `@MeterNo` VARCHAR(10), `@billSub1` VARCHAR(6),
  `@billSub2` VARCHAR(6), `@UserTypeId` TINYINT UNSIGNED, `@UserID` VARCHAR(10), `@DeptCode` VARCHAR(4), `@Amount` DOUBLE)
BEGIN
  -- the meter's reading on the bill, and the token marked audited at this level with its sub-categories
  INSERT INTO ElectricityBr (TokenNo, OfficeCode, FromMonth, ToMonth, PaidYear, PreviousReading, CurrentReading, BillDate, MeterNo,
    UserTypeId, UserID, DeptCode, Amount)
  VALUES (`@TokenNo`, `@OfficeCode`, `@FromMonth`, `@ToMonth`, `@PaidYear`, `@PreviousReading`, `@CurrentReading`, `@BillDate`, `@MeterNo`,
    `@UserTypeId`, `@UserID`, `@DeptCode`, ROUND(`@Amount`));
  UPDATE CounterStage SET BillSub1 = IFNULL(NULLIF(`@billSub1`, ''), BillSub1), BillSub2 = IFNULL(NULLIF(`@billSub2`, ''), BillSub2),
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

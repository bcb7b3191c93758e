DROP PROCEDURE IF EXISTS WagesBillIns;
DELIMITER //
CREATE PROCEDURE WagesBillIns(IN `@TokenNo` BIGINT, IN `@BillMonth` INT, IN `@BillYear` INT, IN `@Gross` INT, IN `@Deductions` INT,
  IN `@BillType` VARCHAR(1), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  -- The audited wages bill (2 rows): its month and amounts, and the token marked audited at this level with its sub-categories.
  INSERT INTO WagesBill (TokenNo, BillMonth, BillYear, Gross, Deductions, BillType, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@BillMonth`, `@BillYear`, `@Gross`, `@Deductions`, `@BillType`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS PensionIns1;
DELIMITER //
CREATE PROCEDURE PensionIns1(IN `@TokenNo` BIGINT, IN `@PenGroup` VARCHAR(1), IN `@Category` VARCHAR(2), IN `@PensionMonth` INT, IN `@PensionYear` INT, IN `@ActualPension` INT,
  IN `@TotalDeduction` INT, IN `@PensionType` TINYINT UNSIGNED, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@phf` BIGINT, IN `@pfsf` BIGINT, IN `@fa` BIGINT, IN `@it` BIGINT, IN `@cr` BIGINT, IN `@others` BIGINT)
BEGIN
  -- The audited bill of a pensioner group (2 rows): category, month and amounts, and the token marked audited at this level.
  INSERT INTO PensionBr (TokenNo, PenGroup, Category, PensionMonth, PensionYear, ActualPension, TotalDeduction, PensionType, PHF, PFSF, FA, IT, CR,
    Others, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@PenGroup`, `@Category`, `@PensionMonth`, `@PensionYear`, `@ActualPension`, `@TotalDeduction`, `@PensionType`, `@phf`,
    `@pfsf`, `@fa`, `@it`, `@cr`, `@others`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS PensionBRUpt1;
DELIMITER //
CREATE PROCEDURE PensionBRUpt1(IN `@TokenNo` BIGINT, IN `@PenGroup` VARCHAR(1), IN `@Category` VARCHAR(2), IN `@PensionMonth` INT, IN `@PensionYear` INT, IN `@ActualPension` INT,
  IN `@TotalDeduction` INT, IN `@PensionType` TINYINT UNSIGNED, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10), IN `@phf` BIGINT, IN `@pfsf` BIGINT, IN `@fa` BIGINT, IN `@it` BIGINT, IN `@cr` BIGINT, IN `@others` BIGINT)
BEGIN
  UPDATE PensionBr SET PenGroup = `@PenGroup`, Category = `@Category`, PensionMonth = `@PensionMonth`, PensionYear = `@PensionYear`,
    ActualPension = `@ActualPension`, TotalDeduction = `@TotalDeduction`, PensionType = `@PensionType`, PHF = `@phf`, PFSF = `@pfsf`, FA = `@fa`,
    IT = `@it`, CR = `@cr`, Others = `@others`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

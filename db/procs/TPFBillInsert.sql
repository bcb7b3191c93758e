DROP PROCEDURE IF EXISTS TPFBillInsert;
DELIMITER //
CREATE PROCEDURE TPFBillInsert(IN `@TokenNo` BIGINT, IN `@TPFNo` VARCHAR(10), IN `@EmpName` VARCHAR(30), IN `@DOB` VARCHAR(10),
  IN `@DOR` VARCHAR(10), IN `@Basic` INT, IN `@AgAmt` INT, IN `@Subs` INT, IN `@Refund` INT, IN `@Ida` INT, IN `@wDrawal` INT,
  IN `@BillNature` VARCHAR(1), IN `@CommencementDt` VARCHAR(10), IN `@Category` VARCHAR(1), IN `@Purpose` INT, IN `@AmtSanctioned` INT,
  IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6),
  IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10), IN `@BalAmount` BIGINT, IN `@Admissiableamt` BIGINT,
  IN `@NoofInstallments` INT, IN `@SanctionAmount` BIGINT, IN `@pendamt` BIGINT, IN `@consamt` BIGINT)
BEGIN
  INSERT INTO TPFDetails (TokenNo, TPFNo, EmpName, DOB, DOR, Basic, AgAmt, Subs, Refund, Ida, wDrawal, BillNature, CommencementDt, Category,
    Purpose, AmtSanctioned, SanctionOrder, SanctionDate, UserTypeId, UserID, BalAmt, Admissiableamt, NoofInstallments, SancAmt, pendamt, consamt)
  VALUES (`@TokenNo`, `@TPFNo`, `@EmpName`, `@DOB`, `@DOR`, `@Basic`, `@AgAmt`, `@Subs`, `@Refund`, `@Ida`, `@wDrawal`, `@BillNature`,
    `@CommencementDt`, `@Category`, `@Purpose`, `@AmtSanctioned`, `@SanctionOrder`, `@SanctionDate`, `@UserTypeId`, `@UserID`, `@BalAmount`,
    `@Admissiableamt`, `@NoofInstallments`, `@SanctionAmount`, `@pendamt`, `@consamt`);
END //
DELIMITER ;

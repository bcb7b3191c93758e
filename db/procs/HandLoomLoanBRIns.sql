DROP PROCEDURE IF EXISTS HandLoomLoanBRIns;
DELIMITER //
CREATE PROCEDURE HandLoomLoanBRIns(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5),
  IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@LoanNatureID` VARCHAR(5), IN `@LoanAmount` BIGINT,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10),
  IN `@Noofinstallments` INT, IN `@Authority` VARCHAR(50), IN `@basic` BIGINT)
BEGIN
  INSERT INTO HandLoomLoanBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, UserTypeId, UserID,
    NoofInstallments, Authority, Basic)
  VALUES (`@TokenNo`, `@GPFNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@LoanNatureID`, `@LoanAmount`, `@UserTypeId`, `@UserID`,
    `@Noofinstallments`, `@Authority`, `@basic`);
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS PensionBRGet;
DELIMITER //
CREATE PROCEDURE PensionBRGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, PenGroup, SanctionOrderNo, SanctionDate, BankCode, AccountNo, PpoNo, Name, DateOfRetirement, DateOfCommencement, ReEmployed,
    HealthFund, Fsf, DoublePension, DPBankCode, DPAccountNo, Category, PensionMonth, PensionYear, ActualPension, TotalDeduction, PensionType,
    PHF, PFSF, FA, IT, CR, Others, DeathDate
  FROM PensionBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS TansiLoanBRGet;
DELIMITER //
CREATE PROCEDURE TansiLoanBRGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, NoofInstallments FROM TansiLoanBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS HandLoomLoanBRGet;
DELIMITER //
CREATE PROCEDURE HandLoomLoanBRGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, NoofInstallments, Authority, Basic
  FROM HandLoomLoanBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

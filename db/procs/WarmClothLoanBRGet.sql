DROP PROCEDURE IF EXISTS WarmClothLoanBRGet;
DELIMITER //
CREATE PROCEDURE WarmClothLoanBRGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, NoofInstallments FROM TansiLoanBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetTansiLoanAmt;
DELIMITER //
CREATE PROCEDURE GetTansiLoanAmt(IN `@LoanType` VARCHAR(5))
BEGIN
  -- "maximum loan amount (as the masters page keeps it),maximum instalments" of the loan type.
  SELECT CONCAT(m.LoanAmount, ',', l.MaxInstalments) FROM TansiLoanTypeMas m
  JOIN LoanAdvanceLimit l ON l.LoanNatureID = m.LoanType WHERE m.LoanType = `@LoanType`;
END //
DELIMITER ;

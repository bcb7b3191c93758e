DROP PROCEDURE IF EXISTS GetComputerLoanAdvance;
DELIMITER //
CREATE PROCEDURE GetComputerLoanAdvance()
BEGIN
  -- The computer advance limits as "minimum basic pay,maximum amount,maximum instalments".
  SELECT CONCAT(MinBasic, ',', MaxAmount, ',', MaxInstalments) FROM LoanAdvanceLimit WHERE LoanNatureID = 'C';
END //
DELIMITER ;

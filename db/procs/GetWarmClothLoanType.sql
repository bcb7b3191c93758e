DROP PROCEDURE IF EXISTS GetWarmClothLoanType;
DELIMITER //
CREATE PROCEDURE GetWarmClothLoanType(IN `@LoanType` VARCHAR(5))
BEGIN
  -- "maximum loan amount,maximum instalments" of the loan type.
  SELECT CONCAT(MaxAmount, ',', MaxInstalments) FROM LoanAdvanceLimit WHERE LoanNatureID = `@LoanType`;
END //
DELIMITER ;

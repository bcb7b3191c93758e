DROP PROCEDURE IF EXISTS GetMotorCarLoanAmt;
DELIMITER //
CREATE PROCEDURE GetMotorCarLoanAmt(IN `@VechicleType` VARCHAR(5))
BEGIN
  -- "maximum advance,basic pay threshold,maximum instalments" of the vehicle.
  SELECT CONCAT(MaxAmount, ',', MinBasic, ',', MaxInstalments) FROM LoanAdvanceLimit WHERE LoanNatureID = `@VechicleType`;
END //
DELIMITER ;

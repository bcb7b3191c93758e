DROP PROCEDURE IF EXISTS GetMotorCarLoanAmt;
DELIMITER //
CREATE PROCEDURE GetMotorCarLoanAmt(IN `@VechicleType` VARCHAR(5))
BEGIN
  -- "maximum advance (as the masters page keeps it),basic pay threshold,maximum instalments" of the vehicle.
  SELECT CONCAT(m.LoanAmount, ',', l.MinBasic, ',', l.MaxInstalments) FROM MotorCarLoanTypeMas m
  JOIN LoanAdvanceLimit l ON l.LoanNatureID = m.VechicleType WHERE m.VechicleType = `@VechicleType`;
END //
DELIMITER ;

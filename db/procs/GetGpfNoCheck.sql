DROP PROCEDURE IF EXISTS GetGpfNoCheck;
DELIMITER //
CREATE PROCEDURE GetGpfNoCheck(IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@LoanNatureID` VARCHAR(5))
BEGIN
  -- A loan of this nature already sanctioned to the subscriber: computer/miscellaneous ("C"), an education course type,
  -- a vehicle, handloom, TANSI or warm-clothing loan type.
  SELECT TokenNo FROM CompMiscAdvBr WHERE GPFNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` AND `@LoanNatureID` = 'C'
  UNION ALL
  SELECT TokenNo FROM EducationAdvBr WHERE GPFNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` AND LoanNatureID = `@LoanNatureID`
  UNION ALL
  SELECT TokenNo FROM MotorCarAdvBr WHERE GPFNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` AND LoanNatureID = `@LoanNatureID`
  UNION ALL
  SELECT TokenNo FROM HandLoomLoanBr WHERE GPFNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` AND LoanNatureID = `@LoanNatureID`
  UNION ALL
  SELECT TokenNo FROM TansiLoanBr WHERE GPFNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` AND LoanNatureID = `@LoanNatureID`;
END //
DELIMITER ;

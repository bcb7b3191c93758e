DROP PROCEDURE IF EXISTS LookUpKhadi;
DELIMITER //
CREATE PROCEDURE LookUpKhadi(IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5))
BEGIN
  -- Earlier handloom/khadi loan bills of the subscriber.
  SELECT TokenNo, LoanNatureID, SanctionOrder, SanctionDate, LoanAmount, NoofInstallments FROM HandLoomLoanBr
  WHERE GPFNo = `@GPFNo` AND GpfSuffix = `@GpfSuffix` ORDER BY TokenNo;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetGpfLoanPurpose;
DELIMITER //
CREATE PROCEDURE GetGpfLoanPurpose()
BEGIN
  SELECT PurposeCode, PurposeDesc FROM GpfLoanPurpose ORDER BY PurposeCode;
END //
DELIMITER ;

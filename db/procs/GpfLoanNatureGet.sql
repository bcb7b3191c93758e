DROP PROCEDURE IF EXISTS GpfLoanNatureGet;
DELIMITER //
CREATE PROCEDURE GpfLoanNatureGet()
BEGIN
  SELECT NatureCode, NatureDesc, Percentage AS AdmPercent FROM GpfLoanNature ORDER BY NatureCode;
END //
DELIMITER ;

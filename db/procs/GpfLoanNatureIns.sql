DROP PROCEDURE IF EXISTS GpfLoanNatureIns;
DELIMITER //
CREATE PROCEDURE GpfLoanNatureIns(`@NatureCode` CHAR(1), `@NaureDesc` VARCHAR(100), `@AdmPercent` VARCHAR(3))
BEGIN
  INSERT INTO GpfLoanNature (NatureCode, NatureDesc, Percentage) VALUES (`@NatureCode`, `@NaureDesc`, `@AdmPercent`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GpfLoanNatureUpt;
DELIMITER //
CREATE PROCEDURE GpfLoanNatureUpt(`@NatureCode` CHAR(1), `@NatureDesc` VARCHAR(100), `@AdmPercent` VARCHAR(3))
BEGIN
  UPDATE GpfLoanNature SET NatureDesc = `@NatureDesc`, Percentage = `@AdmPercent` WHERE NatureCode = `@NatureCode`;
END //
DELIMITER ;

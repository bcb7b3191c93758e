DROP PROCEDURE IF EXISTS GPFLoanNatureDelete;
DELIMITER //
CREATE PROCEDURE GPFLoanNatureDelete(`@NatureCode` CHAR(1))
BEGIN
  DELETE FROM GpfLoanNature WHERE NatureCode = `@NatureCode`;
END //
DELIMITER ;

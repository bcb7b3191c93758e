DROP PROCEDURE IF EXISTS EducationAdvBRGet;
DELIMITER //
CREATE PROCEDURE EducationAdvBRGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, NoofInstallments FROM EducationAdvBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

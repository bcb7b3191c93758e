DROP PROCEDURE IF EXISTS MotorCarAdvBRGet;
DELIMITER //
CREATE PROCEDURE MotorCarAdvBRGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, Basic, Name, Designation, dtFundByCTA, NoofInstallments
  FROM MotorCarAdvBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

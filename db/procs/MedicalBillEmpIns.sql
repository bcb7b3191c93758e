DROP PROCEDURE IF EXISTS MedicalBillEmpIns;
DELIMITER //
CREATE PROCEDURE MedicalBillEmpIns(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@EmpName` VARCHAR(100),
  IN `@Basic` BIGINT, IN `@AmtClaimed` BIGINT, IN `@AmtSanctioned` BIGINT)
BEGIN
  INSERT INTO MedicalBillEmp (TokenNo, GPFNo, GpfSuffix, EmpName, Basic, AmtClaimed, AmtSanctioned)
  VALUES (`@TokenNo`, `@GpfNo`, `@GpfSuffix`, `@EmpName`, `@Basic`, `@AmtClaimed`, `@AmtSanctioned`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS MedicalBillEmpUpd;
DELIMITER //
CREATE PROCEDURE MedicalBillEmpUpd(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@EmpName` VARCHAR(100),
  IN `@Basic` BIGINT, IN `@AmtClaimed` BIGINT, IN `@AmtSanctioned` BIGINT)
BEGIN
  UPDATE MedicalBillEmp SET EmpName = `@EmpName`, Basic = `@Basic`, AmtClaimed = `@AmtClaimed`, AmtSanctioned = `@AmtSanctioned`
  WHERE TokenNo = `@TokenNo` AND GPFNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix`;
END //
DELIMITER ;

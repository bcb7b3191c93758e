DROP PROCEDURE IF EXISTS MedicalBillEmpDel;
DELIMITER //
CREATE PROCEDURE MedicalBillEmpDel(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5))
BEGIN
  DELETE FROM MedicalBillEmp WHERE TokenNo = `@TokenNo` AND GPFNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix`;
END //
DELIMITER ;

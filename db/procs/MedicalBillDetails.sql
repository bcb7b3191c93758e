DROP PROCEDURE IF EXISTS MedicalBillDetails;
DELIMITER //
CREATE PROCEDURE MedicalBillDetails(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5))
BEGIN
  SELECT TokenNo FROM MedicalBillEmp WHERE TokenNo = `@TokenNo` AND GPFNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Del_MedicalCharges;
DELIMITER //
CREATE PROCEDURE Del_MedicalCharges(`@GpfNo` VARCHAR(10), `@GpfSuffix` VARCHAR(6), `@TokenNo` BIGINT)
BEGIN
  DELETE FROM MedicalCharges WHERE GpfNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` AND TokenNo = `@TokenNo`;
END //
DELIMITER ;

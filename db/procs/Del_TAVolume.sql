DROP PROCEDURE IF EXISTS Del_TAVolume;
DELIMITER //
CREATE PROCEDURE Del_TAVolume(`@GpfNo` VARCHAR(10), `@GpfSuffix` VARCHAR(6), `@TokenNo` BIGINT)
BEGIN
  DELETE FROM TAVolume WHERE GpfNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` AND TokenNo = `@TokenNo`;
END //
DELIMITER ;

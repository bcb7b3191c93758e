DROP PROCEDURE IF EXISTS TourAdvanceDel;
DELIMITER //
CREATE PROCEDURE TourAdvanceDel(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5))
BEGIN
  DELETE FROM TourAdvanceDet WHERE TokenNo = `@TokenNo` AND GpfNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS LookUpHba;
DELIMITER //
CREATE PROCEDURE LookUpHba(IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5))
BEGIN
  -- Earlier house-building advance bills of the subscriber.
  SELECT TokenNo, SanctionOrder, SanctionDate, SanctionAmount, ReleaseOrder, ReleaseDate, ReleaseAmount FROM HbaMas
  WHERE GPFNo = `@GPFNo` AND GpfSuffix = `@GpfSuffix` ORDER BY TokenNo;
END //
DELIMITER ;

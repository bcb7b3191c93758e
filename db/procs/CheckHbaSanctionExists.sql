DROP PROCEDURE IF EXISTS CheckHbaSanctionExists;
DELIMITER //
CREATE PROCEDURE CheckHbaSanctionExists(IN `@SanctionOrder` VARCHAR(50), IN `@GPFNo` VARCHAR(50), IN `@GpfSuffix` VARCHAR(5))
BEGIN
  -- Earlier releases of the same sanction to the subscriber.
  SELECT TokenNo FROM HbaMas WHERE SanctionOrder = `@SanctionOrder` AND GPFNo = `@GPFNo` AND GpfSuffix = `@GpfSuffix`;
END //
DELIMITER ;

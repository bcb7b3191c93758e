DROP PROCEDURE IF EXISTS GetHbaSanctionAmount;
DELIMITER //
CREATE PROCEDURE GetHbaSanctionAmount(IN `@TokenNo` BIGINT, IN `@SanctionOrder` VARCHAR(50), IN `@GPFNo` VARCHAR(50), IN `@GpfSuffix` VARCHAR(5),
  OUT `@SanctionAmount` DECIMAL(12,2))
BEGIN
  SELECT IFNULL(MAX(SanctionAmount), 0) INTO `@SanctionAmount` FROM HbaMas
  WHERE SanctionOrder = `@SanctionOrder` AND GPFNo = `@GPFNo` AND GpfSuffix = `@GpfSuffix`;
END //
DELIMITER ;

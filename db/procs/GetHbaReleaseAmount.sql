DROP PROCEDURE IF EXISTS GetHbaReleaseAmount;
DELIMITER //
CREATE PROCEDURE GetHbaReleaseAmount(IN `@TokenNo` BIGINT, IN `@SanctionOrder` VARCHAR(50), IN `@GPFNo` VARCHAR(50), IN `@GpfSuffix` VARCHAR(5),
  OUT `@ReleaseAmount` DECIMAL(12,2))
BEGIN
  -- Released so far by the other bills of the sanction.
  SELECT IFNULL(SUM(ReleaseAmount), 0) INTO `@ReleaseAmount` FROM HbaMas
  WHERE SanctionOrder = `@SanctionOrder` AND GPFNo = `@GPFNo` AND GpfSuffix = `@GpfSuffix` AND TokenNo <> `@TokenNo`;
END //
DELIMITER ;

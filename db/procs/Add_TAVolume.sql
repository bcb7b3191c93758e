DROP PROCEDURE IF EXISTS Add_TAVolume;
DELIMITER //
CREATE PROCEDURE Add_TAVolume(`@GpfNo` VARCHAR(10), `@GpfSuffix` VARCHAR(6), `@TokenNo` BIGINT, `@Date` DATETIME, `@FromDate` DATETIME, `@Amount` DECIMAL(12,2), `@ToDate` DATETIME, `@PlaceOfvisit` VARCHAR(230))
BEGIN
  INSERT INTO TAVolume (GpfNo, GpfSuffix, TokenNo, `Date`, FromDate, Amount, ToDate, PlaceOfvisit)
  VALUES (`@GpfNo`, `@GpfSuffix`, `@TokenNo`, `@Date`, `@FromDate`, `@Amount`, `@ToDate`, `@PlaceOfvisit`)
  ON DUPLICATE KEY UPDATE `Date` = `@Date`, FromDate = `@FromDate`, Amount = `@Amount`, ToDate = `@ToDate`, PlaceOfvisit = `@PlaceOfvisit`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS select_TAVolume;
DELIMITER //
CREATE PROCEDURE select_TAVolume(`@GpfNo` VARCHAR(10), `@GpfSuffix` VARCHAR(6))
BEGIN
  SELECT TokenNo, DATE_FORMAT(`Date`, '%d/%m/%Y') AS `Date`, DATE_FORMAT(FromDate, '%d/%m/%Y') AS FromDate,
    DATE_FORMAT(ToDate, '%d/%m/%Y') AS ToDate, Amount, PlaceOfvisit
  FROM TAVolume WHERE GpfNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` ORDER BY TokenNo;
END //
DELIMITER ;

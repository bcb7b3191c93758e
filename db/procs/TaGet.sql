DROP PROCEDURE IF EXISTS TaGet;
DELIMITER //
CREATE PROCEDURE TaGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT SanctionOrder, SanctionDate, GPFNo, GpfSuffix FROM TourAdvanceBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS FestivalGet;
DELIMITER //
CREATE PROCEDURE FestivalGet()
BEGIN
  SELECT FestivalCode, FestivalName, DATE_FORMAT(FestDate, '%d/%m/%Y') AS FestDate FROM FestivalMas ORDER BY FestivalCode;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetFestival;
DELIMITER //
CREATE PROCEDURE GetFestival()
BEGIN
  SELECT FestivalCode, FestivalName FROM FestivalMas ORDER BY FestivalCode;
END //
DELIMITER ;

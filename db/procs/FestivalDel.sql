DROP PROCEDURE IF EXISTS FestivalDel;
DELIMITER //
CREATE PROCEDURE FestivalDel(`@FestivalCode` VARCHAR(5))
BEGIN
  DELETE FROM FestivalMas WHERE FestivalCode = `@FestivalCode`;
END //
DELIMITER ;

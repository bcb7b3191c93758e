DROP PROCEDURE IF EXISTS GetFestivalDate;
DELIMITER //
CREATE PROCEDURE GetFestivalDate(IN `@FestivalCode` INT)
BEGIN
  -- Stands for a scalar function: the festival's date as MM/dd/yyyy text through @__ret.
  SET @__ret = (SELECT DATE_FORMAT(FestDate, '%m/%d/%Y') FROM FestivalMas WHERE FestivalCode = `@FestivalCode`);
END //
DELIMITER ;

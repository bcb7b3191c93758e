DROP PROCEDURE IF EXISTS FestivalUpt;
DELIMITER //
CREATE PROCEDURE FestivalUpt(`@festivalcode` VARCHAR(5), `@festivalname` VARCHAR(50), `@festivaldate` VARCHAR(10))
BEGIN
  UPDATE FestivalMas SET FestivalName = `@festivalname`, FestDate = STR_TO_DATE(`@festivaldate`, '%d/%m/%Y') WHERE FestivalCode = `@festivalcode`;
END //
DELIMITER ;

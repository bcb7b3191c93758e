DROP PROCEDURE IF EXISTS FestivalIns;
DELIMITER //
CREATE PROCEDURE FestivalIns(`@festivalcode` VARCHAR(5), `@festivalname` VARCHAR(50), `@festivaldate` VARCHAR(10))
BEGIN
  INSERT INTO FestivalMas (FestivalCode, FestivalName, FestDate) VALUES (`@festivalcode`, `@festivalname`, STR_TO_DATE(`@festivaldate`, '%d/%m/%Y'));
END //
DELIMITER ;

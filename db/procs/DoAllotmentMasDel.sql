DROP PROCEDURE IF EXISTS DoAllotmentMasDel;
DELIMITER //
CREATE PROCEDURE DoAllotmentMasDel(`@DOCODE` VARCHAR(5), `@DPCODE` VARCHAR(15), `@fin_year` VARCHAR(15), `@TOCode` VARCHAR(15))
BEGIN
  DELETE FROM DoAllotmentMas WHERE Docode = `@DOCODE` AND Dpcode = `@DPCODE` AND Fin_year = `@fin_year` AND TOCode = `@TOCode`;
END //
DELIMITER ;

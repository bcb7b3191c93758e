DROP PROCEDURE IF EXISTS GetDetailsOB;
DELIMITER //
CREATE PROCEDURE GetDetailsOB(IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT dpcode14, DOCode, `Month`, `Year`, OpenBalance FROM DDOOpeningBalance
  WHERE TOCode = `@TOCode` ORDER BY `Year`, `Month`, DOCode, dpcode14;
END //
DELIMITER ;

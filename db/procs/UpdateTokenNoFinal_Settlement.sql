DROP PROCEDURE IF EXISTS UpdateTokenNoFinal_Settlement;
DELIMITER //
CREATE PROCEDURE UpdateTokenNoFinal_Settlement(IN `@TokenNo` BIGINT, IN `@TapalNo` VARCHAR(20), IN `@TapalDate` DATETIME, IN `@Status` CHAR(4), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The registered authorisation is drawn by this token.
  UPDATE Final_Settlement SET TokenNo = `@TokenNo`
  WHERE TapalNo = `@TapalNo` AND TapalDate = DATE(`@TapalDate`) AND Status = `@Status` AND TOCode = `@TOCode`;
END //
DELIMITER ;

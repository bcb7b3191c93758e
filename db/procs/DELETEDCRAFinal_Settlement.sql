DROP PROCEDURE IF EXISTS DELETEDCRAFinal_Settlement;
DELIMITER //
CREATE PROCEDURE DELETEDCRAFinal_Settlement(`@TapalNo` VARCHAR(20), `@TapalDate` DATETIME, `@PPOGPFNo` VARCHAR(50), `@Status` CHAR(4), `@TOCode` VARCHAR(4))
BEGIN
  DELETE FROM Final_Settlement WHERE TapalNo = `@TapalNo` AND TapalDate = `@TapalDate` AND PPOGPFNo = `@PPOGPFNo` AND Status = `@Status` AND TOCode = `@TOCode`;
END //
DELIMITER ;

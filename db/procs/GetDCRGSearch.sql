DROP PROCEDURE IF EXISTS GetDCRGSearch;
DELIMITER //
CREATE PROCEDURE GetDCRGSearch(`@Tapal` CHAR(20), `@Status` CHAR(4), `@TOCode` VARCHAR(4))
BEGIN
  SELECT TokenNo, DATE_FORMAT(DOR, '%d/%m/%Y') AS DOR, DDOCode, TapalNo, DATE_FORMAT(TapalDate, '%d/%m/%Y') AS TapalDate, AGAuthNo,
    DATE_FORMAT(AGAuthDate, '%d/%m/%Y') AS AGAuthDate, Amount, PPOGPFNo, Name, Designation
  FROM Final_Settlement WHERE Status = `@Status` AND TOCode = `@TOCode` AND TapalNo = `@Tapal` ORDER BY Id;
END //
DELIMITER ;

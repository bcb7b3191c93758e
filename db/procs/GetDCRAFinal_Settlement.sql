DROP PROCEDURE IF EXISTS GetDCRAFinal_Settlement;
DELIMITER //
CREATE PROCEDURE GetDCRAFinal_Settlement(`@Status` CHAR(4), `@TOCode` VARCHAR(4))
BEGIN
  SELECT TokenNo, DATE_FORMAT(DOR, '%d/%m/%Y') AS DOR, DDOCode, TapalNo, DATE_FORMAT(TapalDate, '%d/%m/%Y') AS TapalDate, AGAuthNo,
    DATE_FORMAT(AGAuthDate, '%d/%m/%Y') AS AGAuthDate, Amount, PPOGPFNo, Name, Designation
  FROM Final_Settlement WHERE Status = `@Status` AND TOCode = `@TOCode` ORDER BY Id;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS UPDATEDCRAFinal_Settlement;
DELIMITER //
CREATE PROCEDURE UPDATEDCRAFinal_Settlement(`@DDOCode` VARCHAR(5), `@TapalNo` VARCHAR(20), `@TapalDate` DATETIME, `@AGAuthNo` VARCHAR(10), `@AGAuthDate` DATETIME, `@Name` VARCHAR(100), `@Designation` VARCHAR(10), `@PPOGPFNo` VARCHAR(50), `@DOR` VARCHAR(50), `@Amount` DOUBLE, `@Status` CHAR(4), `@TOCode` VARCHAR(4))
BEGIN
  UPDATE Final_Settlement SET DDOCode = `@DDOCode`, AGAuthNo = `@AGAuthNo`, AGAuthDate = `@AGAuthDate`, Name = `@Name`, Designation = `@Designation`,
    DOR = `@DOR`, Amount = `@Amount`
  WHERE TapalNo = `@TapalNo` AND TapalDate = `@TapalDate` AND PPOGPFNo = `@PPOGPFNo` AND Status = `@Status` AND TOCode = `@TOCode`;
END //
DELIMITER ;

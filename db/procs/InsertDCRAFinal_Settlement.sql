DROP PROCEDURE IF EXISTS InsertDCRAFinal_Settlement;
DELIMITER //
CREATE PROCEDURE InsertDCRAFinal_Settlement(`@DDOCode` VARCHAR(5), `@TapalNo` VARCHAR(20), `@TapalDate` DATETIME, `@AGAuthNo` VARCHAR(10), `@AGAuthDate` DATETIME, `@Name` VARCHAR(100), `@Designation` VARCHAR(10), `@PPOGPFNo` VARCHAR(50), `@DOR` DATETIME, `@Amount` DOUBLE, `@Status` CHAR(4), `@TOCode` VARCHAR(4))
BEGIN
  INSERT INTO Final_Settlement (DDOCode, TapalNo, TapalDate, AGAuthNo, AGAuthDate, Name, Designation, PPOGPFNo, DOR, Amount, Status, TOCode)
  VALUES (`@DDOCode`, `@TapalNo`, `@TapalDate`, `@AGAuthNo`, `@AGAuthDate`, `@Name`, `@Designation`, `@PPOGPFNo`, `@DOR`, `@Amount`, `@Status`, `@TOCode`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Del_Deductions;
DELIMITER //
CREATE PROCEDURE Del_Deductions(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@Date` DATETIME, `@McNo` CHAR(4), `@DeductionCode` VARCHAR(8))
BEGIN
  DELETE FROM Deductions WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND DeductionDate = `@Date` AND McNo = `@McNo` AND DeductionCode = `@DeductionCode`;
END //
DELIMITER ;

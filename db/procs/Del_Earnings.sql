DROP PROCEDURE IF EXISTS Del_Earnings;
DELIMITER //
CREATE PROCEDURE Del_Earnings(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@Date` DATETIME, `@McNo` VARCHAR(10), `@PayBreakUp` VARCHAR(10))
BEGIN
  DELETE FROM Earnings WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND EarnDate = `@Date` AND McNo = `@McNo` AND PayBreakUp = `@PayBreakUp`;
END //
DELIMITER ;

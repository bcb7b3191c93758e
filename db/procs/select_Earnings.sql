DROP PROCEDURE IF EXISTS select_Earnings;
DELIMITER //
CREATE PROCEDURE select_Earnings(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@EarnDate` DATETIME, `@MCNo` CHAR(4))
BEGIN
  SELECT PayBreakUp, Amount, Reason FROM Earnings
  WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND EarnDate = `@EarnDate` AND McNo = `@MCNo` ORDER BY PayBreakUp;
END //
DELIMITER ;

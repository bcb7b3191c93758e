DROP PROCEDURE IF EXISTS Add_Earnings;
DELIMITER //
CREATE PROCEDURE Add_Earnings(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@Date` DATETIME, `@McNo` CHAR(4), `@PayBreakUp` VARCHAR(10), `@Amount` DECIMAL(12,2), `@Reason` CHAR(10))
BEGIN
  DELETE FROM Earnings WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND EarnDate = `@Date` AND McNo = `@McNo` AND PayBreakUp = `@PayBreakUp`;
  INSERT INTO Earnings (EmpIdNo, EmpIdSuffix, EarnDate, McNo, PayBreakUp, Amount, Reason)
  VALUES (`@EmpIdNo`, `@EmpIdSuffix`, `@Date`, `@McNo`, `@PayBreakUp`, `@Amount`, `@Reason`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetEarningDetails;
DELIMITER //
CREATE PROCEDURE GetEarningDetails(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@McNo` CHAR(4), `@McNo1` CHAR(4), `@McNo2` CHAR(4))
BEGIN
  SELECT PayBreakUp, Amount FROM Earnings
  WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND CAST(McNo AS SIGNED) = `@McNo` ORDER BY PayBreakUp;
  SELECT DeductionCode, Amount FROM Deductions
  WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND CAST(McNo AS SIGNED) = `@McNo` ORDER BY SerialNo, DeductionCode;
  SELECT NatureOfLoan, AmountOfRecovery FROM Loans WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` ORDER BY OrderDate;
END //
DELIMITER ;

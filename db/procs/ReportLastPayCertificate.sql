DROP PROCEDURE IF EXISTS ReportLastPayCertificate;
DELIMITER //
CREATE PROCEDURE ReportLastPayCertificate(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  -- earnings and deductions of the employee's last month drawn
  SELECT PayBreakUp, Amount FROM Earnings
  WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`
    AND EarnDate = (SELECT MAX(EarnDate) FROM Earnings WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`);
  SELECT DeductionCode, Amount FROM Deductions
  WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND DeductionDate = (SELECT MAX(DeductionDate) FROM Deductions WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`);
END //
DELIMITER ;

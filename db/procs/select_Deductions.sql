DROP PROCEDURE IF EXISTS select_Deductions;
DELIMITER //
CREATE PROCEDURE select_Deductions(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@Date` DATETIME, `@McNo` CHAR(4))
BEGIN
  SELECT DeductionCode AS DeducCode, Amount, PayMode, NoOfDays, TokenNo, DATE_FORMAT(TokenDate, '%d/%m/%Y') AS TokenDate, SerialNo, Reason, GuideLetterReference
  FROM Deductions WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND DeductionDate = `@Date` AND McNo = `@McNo` ORDER BY SerialNo;
END //
DELIMITER ;

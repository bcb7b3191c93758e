DROP PROCEDURE IF EXISTS Add_DeductionWithoutGLR;
DELIMITER //
CREATE PROCEDURE Add_DeductionWithoutGLR(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@Date` DATETIME, `@McNo` CHAR(4), `@DeductionCode` VARCHAR(8), `@SerialNo` INT, `@TokenNo` BIGINT, `@TokenDate` DATETIME, `@PayMode` CHAR(1), `@Amount` DECIMAL(12,2), `@Reason` VARCHAR(200), `@NoOfDays` INT)
BEGIN
  DELETE FROM Deductions WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND DeductionDate = `@Date` AND McNo = `@McNo` AND DeductionCode = `@DeductionCode`;
  INSERT INTO Deductions (EmpIdNo, EmpIdSuffix, DeductionDate, McNo, DeductionCode, SerialNo, TokenNo, TokenDate, PayMode, Amount, Reason, NoOfDays, GuideLetterReference)
  VALUES (`@EmpIdNo`, `@EmpIdSuffix`, `@Date`, `@McNo`, `@DeductionCode`, `@SerialNo`, `@TokenNo`, `@TokenDate`, `@PayMode`, `@Amount`, `@Reason`, `@NoOfDays`, NULL);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Add15DaysLeave;
DELIMITER //
CREATE PROCEDURE Add15DaysLeave(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@OrderNo` INT, `@OrderDate` DATETIME, `@KindOfLeave` CHAR(15), `@AdmissibleDays` INT, `@Remarks` VARCHAR(100))
BEGIN
  INSERT INTO LeaveDetails (EmpIdNo, EmpIdSuffix, OrderNo, KindOfLeave, OrderDate, AdmissibleDays, Remarks)
  VALUES (`@EmpIdNo`, `@EmpIdSuffix`, `@OrderNo`, `@KindOfLeave`, `@OrderDate`, `@AdmissibleDays`, `@Remarks`)
  ON DUPLICATE KEY UPDATE OrderDate = `@OrderDate`, AdmissibleDays = AdmissibleDays + `@AdmissibleDays`;
END //
DELIMITER ;

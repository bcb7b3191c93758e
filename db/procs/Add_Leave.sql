DROP PROCEDURE IF EXISTS Add_Leave;
DELIMITER //
CREATE PROCEDURE Add_Leave(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@OrderNo` INT, `@KindOfLeave` CHAR(15), `@OrderDate` DATETIME, `@GrantedFrom` DATETIME, `@GrantedTo` DATETIME, `@GazettePage` VARCHAR(50), `@Post` VARCHAR(20), `@Station` VARCHAR(25), `@AdmissibleDays` INT, `@Remarks` VARCHAR(100))
BEGIN
  INSERT INTO LeaveDetails (EmpIdNo, EmpIdSuffix, OrderNo, KindOfLeave, OrderDate, GrantedFrom, GrantedTo, GazettePage, Post, Station, AdmissibleDays, Remarks)
  VALUES (`@EmpIdNo`, `@EmpIdSuffix`, `@OrderNo`, `@KindOfLeave`, `@OrderDate`, `@GrantedFrom`, `@GrantedTo`, `@GazettePage`, `@Post`, `@Station`, `@AdmissibleDays`, `@Remarks`)
  ON DUPLICATE KEY UPDATE KindOfLeave = `@KindOfLeave`, OrderDate = `@OrderDate`, GrantedFrom = `@GrantedFrom`, GrantedTo = `@GrantedTo`, GazettePage = `@GazettePage`,
    Post = `@Post`, Station = `@Station`, AdmissibleDays = `@AdmissibleDays`, Remarks = `@Remarks`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS select_Leave;
DELIMITER //
CREATE PROCEDURE select_Leave(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT OrderNo, DATE_FORMAT(OrderDate, '%d/%m/%Y') AS OrderDate, KindOfLeave, DATE_FORMAT(GrantedFrom, '%d/%m/%Y') AS GrantedFrom,
    DATE_FORMAT(GrantedTo, '%d/%m/%Y') AS GrantedTo, AdmissibleDays, Post, Station, GazettePage, Remarks
  FROM LeaveDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` ORDER BY OrderNo;
END //
DELIMITER ;

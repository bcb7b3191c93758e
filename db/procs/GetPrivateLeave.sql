DROP PROCEDURE IF EXISTS GetPrivateLeave;
DELIMITER //
CREATE PROCEDURE GetPrivateLeave(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT DATE_FORMAT(GrantedFrom, '%d/%m/%Y') AS GrantedFrom, DATE_FORMAT(GrantedTo, '%d/%m/%Y') AS GrantedTo,
    DATE_FORMAT(OrderDate, '%d/%m/%Y') AS OrderDate, AdmissibleDays, Remarks
  FROM LeaveDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND KindOfLeave LIKE 'Private%' ORDER BY GrantedFrom;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS select_Objections;
DELIMITER //
CREATE PROCEDURE select_Objections(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT ObjectionNo, Descript AS Description FROM EmpObjections WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` ORDER BY ObjectionNo;
END //
DELIMITER ;

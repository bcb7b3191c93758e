DROP PROCEDURE IF EXISTS Del_Objections;
DELIMITER //
CREATE PROCEDURE Del_Objections(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@ObjectionNo` INT)
BEGIN
  DELETE FROM EmpObjections WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND ObjectionNo = `@ObjectionNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS AutoGenerate_ObjectionNo;
DELIMITER //
CREATE PROCEDURE AutoGenerate_ObjectionNo(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT CAST(IFNULL(MAX(ObjectionNo), 0) AS SIGNED) FROM EmpObjections WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`;
END //
DELIMITER ;

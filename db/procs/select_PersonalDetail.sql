DROP PROCEDURE IF EXISTS select_PersonalDetail;
DELIMITER //
CREATE PROCEDURE select_PersonalDetail(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT EmpName, EmpDesignation, Dept FROM PersonalDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`;
END //
DELIMITER ;

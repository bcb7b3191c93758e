DROP PROCEDURE IF EXISTS Update_Service;
DELIMITER //
CREATE PROCEDURE Update_Service(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@EmpDesignation` VARCHAR(30))
BEGIN
  UPDATE PersonalDetails SET EmpDesignation = `@EmpDesignation` WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Del_Leave;
DELIMITER //
CREATE PROCEDURE Del_Leave(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@OrderNo` INT)
BEGIN
  DELETE FROM LeaveDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND OrderNo = `@OrderNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Update15Days;
DELIMITER //
CREATE PROCEDURE Update15Days(`@EmpIdNo` VARCHAR(10), `@EmpIdSuffix` CHAR(6), `@Earned` INT)
BEGIN
  UPDATE PersonalDetails SET EarnedLeave = `@Earned` WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix`;
END //
DELIMITER ;

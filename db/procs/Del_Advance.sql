DROP PROCEDURE IF EXISTS Del_Advance;
DELIMITER //
CREATE PROCEDURE Del_Advance(`@GPFNo` CHAR(10), `@EmpIdSuffix` VARCHAR(20), `@TokenNo` BIGINT)
BEGIN
  DELETE FROM OSAdvance WHERE GPFNo = `@GPFNo` AND EmpIdSuffix = `@EmpIdSuffix` AND TokenNo = `@TokenNo`;
END //
DELIMITER ;

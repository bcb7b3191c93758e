DROP PROCEDURE IF EXISTS Del_ServiceDetails;
DELIMITER //
CREATE PROCEDURE Del_ServiceDetails(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@PostNo` CHAR(4))
BEGIN
  DELETE FROM ServiceDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` AND PostNo = `@PostNo`;
END //
DELIMITER ;

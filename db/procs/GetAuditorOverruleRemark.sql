DROP PROCEDURE IF EXISTS GetAuditorOverruleRemark;
DELIMITER //
CREATE PROCEDURE GetAuditorOverruleRemark(IN `@TokenNo` BIGINT)
BEGIN
  SELECT OverruleRemark FROM BillAuditRemarks WHERE TokenNo = `@TokenNo` AND OverruleRemark IS NOT NULL;
END //
DELIMITER ;

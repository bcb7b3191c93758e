DROP PROCEDURE IF EXISTS SaveAuditorOverruleRemark;
DELIMITER //
CREATE PROCEDURE SaveAuditorOverruleRemark(IN `@TokenNo` BIGINT, IN `@Remarks` VARCHAR(1000))
BEGIN
  INSERT INTO BillAuditRemarks (TokenNo, OverruleRemark) VALUES (`@TokenNo`, `@Remarks`)
  ON DUPLICATE KEY UPDATE OverruleRemark = `@Remarks`;
END //
DELIMITER ;

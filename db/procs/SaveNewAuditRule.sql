DROP PROCEDURE IF EXISTS SaveNewAuditRule;
DELIMITER //
CREATE PROCEDURE SaveNewAuditRule(IN `@TokenNo` BIGINT, IN `@Remarks` VARCHAR(1000))
BEGIN
  INSERT INTO BillAuditRemarks (TokenNo, NewAuditRule) VALUES (`@TokenNo`, `@Remarks`)
  ON DUPLICATE KEY UPDATE NewAuditRule = `@Remarks`;
END //
DELIMITER ;

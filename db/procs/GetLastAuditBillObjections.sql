DROP PROCEDURE IF EXISTS GetLastAuditBillObjections;
DELIMITER //
CREATE PROCEDURE GetLastAuditBillObjections(IN `@TokenNo` BIGINT, IN `@userTypeId` INT)
BEGIN
  -- objections recorded against the bill that the last-level auditor has not overruled with a remark
  SELECT CAST(COUNT(*) AS SIGNED) FROM BillObjections o
  WHERE o.TokenNo = `@TokenNo` AND NOT EXISTS (SELECT 1 FROM BillAuditRemarks r WHERE r.TokenNo = o.TokenNo AND IFNULL(r.OverruleRemark, '') <> '')
  HAVING COUNT(*) > 0;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS BillAuditSectionINS;
DELIMITER //
CREATE PROCEDURE BillAuditSectionINS(`@Desc` VARCHAR(50), `@TOCode` VARCHAR(4))
BEGIN
  INSERT INTO BillAuditSection (BASCode, BASDESC, TOCode)
  SELECT IFNULL(MAX(BASCode), 0) + 1, `@Desc`, `@TOCode` FROM BillAuditSection WHERE TOCode = `@TOCode`
  HAVING `@Desc` <> '' AND NOT EXISTS (SELECT 1 FROM BillAuditSection WHERE TOCode = `@TOCode` AND BASDESC = `@Desc`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS CheckBillStatus4Audit2Edit;
DELIMITER //
CREATE PROCEDURE CheckBillStatus4Audit2Edit(IN `@TokenNo` BIGINT, IN `@userTypeId` TINYINT UNSIGNED, IN `@userId` VARCHAR(10))
BEGIN
  -- Auditor2 takes a bill transferred to it (3) or reopens one it audited (4): its sub-category's audit form, or "root".
  SELECT IF(IFNULL(c.BillSub1, '') = '', 'root', t.FormUrl) FROM CounterStage c LEFT JOIN BillTypeMas t ON t.BillType = c.BillSub1
  WHERE c.TokenNo = `@TokenNo` AND c.BillStatus IN (3, 4);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS CheckBillStatus4Audit3Edit;
DELIMITER //
CREATE PROCEDURE CheckBillStatus4Audit3Edit(IN `@TokenNo` BIGINT, IN `@userTypeId` TINYINT UNSIGNED, IN `@userId` VARCHAR(10))
BEGIN
  -- Auditor3 takes a bill transferred to it (5) or reopens one it audited (6): its sub-category's audit form, or "root".
  SELECT IF(IFNULL(c.BillSub1, '') = '', 'root', t.FormUrl) FROM CounterStage c LEFT JOIN BillTypeMas t ON t.BillType = c.BillSub1
  WHERE c.TokenNo = `@TokenNo` AND c.BillStatus IN (5, 6);
END //
DELIMITER ;

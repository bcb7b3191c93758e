DROP PROCEDURE IF EXISTS CheckBillStatus4Edit;
DELIMITER //
CREATE PROCEDURE CheckBillStatus4Edit(IN `@TokenNo` BIGINT, IN `@userTypeId` TINYINT UNSIGNED, IN `@userId` VARCHAR(10))
BEGIN
  -- Auditor1 reopens a bill it audited (2): its sub-category's audit form, or "root".
  SELECT IF(IFNULL(c.BillSub1, '') = '', 'root', t.FormUrl) FROM CounterStage c LEFT JOIN BillTypeMas t ON t.BillType = c.BillSub1
  WHERE c.TokenNo = `@TokenNo` AND c.BillStatus = 2;
END //
DELIMITER ;

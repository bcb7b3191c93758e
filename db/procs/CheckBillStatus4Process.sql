DROP PROCEDURE IF EXISTS CheckBillStatus4Process;
DELIMITER //
CREATE PROCEDURE CheckBillStatus4Process(IN `@TokenNo` BIGINT, IN `@userTypeId` TINYINT UNSIGNED)
BEGIN
  -- A token at the counter stage (1) for Auditor1: its sub-category's audit form, or "root" (pick the sub-category first).
  SELECT IF(IFNULL(c.BillSub1, '') = '', 'root', t.FormUrl) FROM CounterStage c LEFT JOIN BillTypeMas t ON t.BillType = c.BillSub1
  WHERE c.TokenNo = `@TokenNo` AND c.BillStatus = 1 AND `@userTypeId` = 2;
END //
DELIMITER ;

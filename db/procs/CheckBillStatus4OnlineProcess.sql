DROP PROCEDURE IF EXISTS CheckBillStatus4OnlineProcess;
DELIMITER //
CREATE PROCEDURE CheckBillStatus4OnlineProcess(IN `@TokenNo` BIGINT, IN `@userTypeId` TINYINT UNSIGNED)
BEGIN
  -- An online bill waiting for its DDO's check list (99) for the online user: its sub-category's form, or "root" (pick the sub-category first).
  SELECT IF(IFNULL(c.BillSub1, '') = '', 'root', t.FormUrl) FROM CounterStage c LEFT JOIN BillTypeMas t ON t.BillType = c.BillSub1
  WHERE c.TokenNo = `@TokenNo` AND c.BillMode = 'O' AND c.BillStatus = 99 AND `@userTypeId` = 12;
END //
DELIMITER ;

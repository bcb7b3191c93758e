DROP PROCEDURE IF EXISTS CheckBillStatus4Audit4Edit;
DELIMITER //
CREATE PROCEDURE CheckBillStatus4Audit4Edit(IN `@TokenNo` BIGINT, IN `@UserTypeID` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  -- the PAO Auditor4 views a bill at Auditor3's stage (5, 6): its sub-category's audit form, or "root".
  SELECT IF(IFNULL(c.BillSub1, '') = '', 'root', t.FormUrl) FROM CounterStage c LEFT JOIN BillTypeMas t ON t.BillType = c.BillSub1
  WHERE c.TokenNo = `@TokenNo` AND c.BillStatus IN (5, 6);
END //
DELIMITER ;

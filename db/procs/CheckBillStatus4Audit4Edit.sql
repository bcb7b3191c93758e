DROP PROCEDURE IF EXISTS CheckBillStatus4Audit4Edit;
DELIMITER //
CREATE PROCEDURE CheckBillStatus4Audit4Edit(IN `@TokenNo` BIGINT, IN `@UserTypeID` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  -- the PAO Auditor4 views a bill at Auditor3's stage (5, 6): its sub-category's audit form, or "root".
  CALL CheckBillStatus4Audit3Edit(`@TokenNo`, `@UserTypeID`, `@UserID`);
END //
DELIMITER ;

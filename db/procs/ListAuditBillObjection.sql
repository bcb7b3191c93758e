DROP PROCEDURE IF EXISTS ListAuditBillObjection;
DELIMITER //
CREATE PROCEDURE ListAuditBillObjection(IN `@TokenNo` BIGINT, IN `@BillType` VARCHAR(10), IN `@UserID` VARCHAR(10), IN `@UserTypeId` INT)
BEGIN
  -- Objections recorded on the bill at every level: [1] list mode (0 = the audit levels' own lists), the level and the check item.
  SELECT TokenNo, 0 AS Mode, UserTypeId, Orders AS Pk FROM BillObjections WHERE TokenNo = `@TokenNo` ORDER BY UserTypeId, Orders;
END //
DELIMITER ;

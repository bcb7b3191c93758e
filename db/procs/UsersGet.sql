DROP PROCEDURE IF EXISTS UsersGet;
DELIMITER //
CREATE PROCEDURE UsersGet(IN `@UserID` VARCHAR(10), IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT UserId, UserName, UserTypeID, BillAuditSection, BillAuditSectionUnit, StatusID, TOCode
  FROM masUsers WHERE UserId = `@UserID` AND TOCode = `@TOCode`;
END //
DELIMITER ;

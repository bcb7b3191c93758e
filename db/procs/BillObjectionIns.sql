DROP PROCEDURE IF EXISTS BillObjectionIns;
DELIMITER //
CREATE PROCEDURE BillObjectionIns(IN `@TokenNo` BIGINT, IN `@ObjectionContent` LONGTEXT, IN `@BillType` VARCHAR(10), IN `@UserID` VARCHAR(10),
  IN `@UserTypeId` INT, IN `@Orders` INT, IN `@AuditLevel` INT)
BEGIN
  INSERT INTO BillObjections (TokenNo, ObjectionContent, BillType, UserID, UserTypeId, Orders, AuditLevel, ObjectionDate)
  VALUES (`@TokenNo`, `@ObjectionContent`, `@BillType`, `@UserID`, `@UserTypeId`, `@Orders`, `@AuditLevel`, NOW());
END //
DELIMITER ;

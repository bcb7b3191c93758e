DROP PROCEDURE IF EXISTS masUsersUpt;
DELIMITER //
CREATE PROCEDURE masUsersUpt(IN `@UserId` VARCHAR(10), IN `@UserName` VARCHAR(50), IN `@OriginalPassword` VARCHAR(50),
  IN `@SecondaryPassword` VARCHAR(50), IN `@UserTypeID` TINYINT UNSIGNED, IN `@StatusID` VARCHAR(6), IN `@TOCode` VARCHAR(4),
  IN `@BAS` VARCHAR(4), IN `@Unit` VARCHAR(4))
BEGIN
  UPDATE masUsers SET UserName = `@UserName`, OriginalPassword = `@OriginalPassword`, SecondaryPassword = `@SecondaryPassword`,
    UserTypeID = `@UserTypeID`, StatusID = `@StatusID`, BillAuditSection = `@BAS`, BillAuditSectionUnit = `@Unit`
  WHERE UserId = `@UserId` AND TOCode = `@TOCode`;
END //
DELIMITER ;

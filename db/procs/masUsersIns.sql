DROP PROCEDURE IF EXISTS masUsersIns;
DELIMITER //
CREATE PROCEDURE masUsersIns(IN `@UserId` VARCHAR(10), IN `@UserName` VARCHAR(50), IN `@OriginalPassword` VARCHAR(50),
  IN `@SecondaryPassword` VARCHAR(50), IN `@UserTypeID` TINYINT UNSIGNED, IN `@StatusID` VARCHAR(6), IN `@TOCode` VARCHAR(4),
  IN `@BAS` INT, IN `@Unit` INT)
BEGIN
  INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode, BillAuditSection, BillAuditSectionUnit)
  VALUES (`@UserId`, `@UserName`, `@OriginalPassword`, `@SecondaryPassword`, `@UserTypeID`, `@StatusID`, `@TOCode`, `@BAS`, `@Unit`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS FestivalBRUpt;
DELIMITER //
CREATE PROCEDURE FestivalBRUpt(IN `@TokenNo` BIGINT, IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@festivalcode` VARCHAR(2),
  IN `@NumberofPersons` INT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10),
  IN `@CAuthority` VARCHAR(200), IN `@Department` VARCHAR(200))
BEGIN
  UPDATE FestivalBr SET SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`, FestivalCode = `@festivalcode`, NumberofPersons = `@NumberofPersons`,
    CAuthority = `@CAuthority`, Department = `@Department`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS FestivalMasIns;
DELIMITER //
CREATE PROCEDURE FestivalMasIns(IN `@TokenNo` BIGINT, IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@festivalcode` VARCHAR(2),
  IN `@NumberofPersons` INT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10),
  IN `@CAuthority` VARCHAR(200), IN `@Department` VARCHAR(200))
BEGIN
  INSERT INTO FestivalBr (TokenNo, SanctionOrder, SanctionDate, FestivalCode, NumberofPersons, CAuthority, Department, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@SanctionOrder`, `@SanctionDate`, `@festivalcode`, `@NumberofPersons`, `@CAuthority`, `@Department`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

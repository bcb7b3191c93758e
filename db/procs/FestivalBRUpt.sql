DROP PROCEDURE IF EXISTS FestivalBRUpt;
DELIMITER //
CREATE PROCEDURE FestivalBRUpt(IN `@TokenNo` BIGINT, IN `@SanctionOrder` VARCHAR(50), IN `@SanctionDate` VARCHAR(10), IN `@festivalcode` VARCHAR(2),
  IN `@NumberofPersons` INT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10),
  IN `@CAuthority` VARCHAR(200), IN `@Department` VARCHAR(200))
BEGIN
  UPDATE FestivalBr SET SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`, FestivalCode = `@festivalcode`, NumberofPersons = `@NumberofPersons`,
    CAuthority = `@CAuthority`, Department = `@Department`, UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

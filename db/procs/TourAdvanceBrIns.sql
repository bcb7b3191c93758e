DROP PROCEDURE IF EXISTS TourAdvanceBrIns;
DELIMITER //
CREATE PROCEDURE TourAdvanceBrIns(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(10), IN `@GpfSuffix` VARCHAR(5), IN `@SanctionOrder` VARCHAR(50),
  IN `@SanctionDate` VARCHAR(10), IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  -- The tour advance's sanction, written again when the auditor updates the bill (the page saves and updates through this one).
  IF EXISTS (SELECT 1 FROM TourAdvanceBr WHERE TokenNo = `@TokenNo`) THEN
    UPDATE TourAdvanceBr SET GPFNo = `@GPFNo`, GpfSuffix = `@GpfSuffix`, SanctionOrder = `@SanctionOrder`, SanctionDate = `@SanctionDate`,
      UserTypeId = `@UserTypeId`, UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  ELSE
    INSERT INTO TourAdvanceBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, UserTypeId, UserID)
    VALUES (`@TokenNo`, `@GPFNo`, `@GpfSuffix`, `@SanctionOrder`, `@SanctionDate`, `@UserTypeId`, `@UserID`);
  END IF;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

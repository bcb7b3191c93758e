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
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

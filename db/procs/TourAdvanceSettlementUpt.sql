DROP PROCEDURE IF EXISTS TourAdvanceSettlementUpt;
DELIMITER //
CREATE PROCEDURE TourAdvanceSettlementUpt(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5),
  IN `@AdvAmount` BIGINT, IN `@ChallanNo` VARCHAR(20), IN `@ChallanAmount` BIGINT, IN `@ChallanDate` VARCHAR(10),
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE TourAdvanceSettlement SET Gpfno = `@GPFNo`, GpfSuffix = `@GpfSuffix`, AdvAmount = `@AdvAmount`, ChallanNo = `@ChallanNo`,
    ChallanAmount = `@ChallanAmount`, ChallanDate = `@ChallanDate` WHERE TokenNo = `@TokenNo` AND AdvTokenNo = 0;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS TourAdvanceSettlementIns;
DELIMITER //
CREATE PROCEDURE TourAdvanceSettlementIns(IN `@TokenNo` BIGINT, IN `@GPFNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5),
  IN `@AdvAmount` BIGINT, IN `@ChallanNo` VARCHAR(20), IN `@ChallanAmount` BIGINT, IN `@ChallanDate` VARCHAR(10),
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  -- A settlement entered on the adjustment bill itself (no advance token: AdvTokenNo 0), with the recovery challan.
  INSERT INTO TourAdvanceSettlement (TokenNo, AdvTokenNo, Gpfno, GpfSuffix, AdvAmount, ChallanNo, ChallanAmount, ChallanDate)
  VALUES (`@TokenNo`, 0, `@GPFNo`, `@GpfSuffix`, `@AdvAmount`, `@ChallanNo`, `@ChallanAmount`, `@ChallanDate`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

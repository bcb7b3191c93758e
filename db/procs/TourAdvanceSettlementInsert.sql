DROP PROCEDURE IF EXISTS TourAdvanceSettlementInsert;
DELIMITER //
CREATE PROCEDURE TourAdvanceSettlementInsert(IN `@TokenNo` BIGINT, IN `@AdvTokenNo` BIGINT, IN `@Gpfno` VARCHAR(20), IN `@GpfSuffix` VARCHAR(10),
  IN `@GrossAmount` BIGINT, IN `@AdvAmount` BIGINT, IN `@NetAmount` BIGINT, IN `@ChallanNo` VARCHAR(20), IN `@ChallanAmount` BIGINT,
  IN `@ChallanDate` VARCHAR(10), IN `@Dtofcompletion` DATETIME, IN `@DtbillSubmission` DATETIME)
BEGIN
  -- A settled advance of the bill; the page sends every row again after each save, so a row already there is updated.
  INSERT INTO TourAdvanceSettlement (TokenNo, AdvTokenNo, Gpfno, GpfSuffix, AdvAmount, NetAmount, GrossAmount, ChallanNo, ChallanAmount, ChallanDate,
    Dtofcompletion, DtbillSubmission)
  VALUES (`@TokenNo`, `@AdvTokenNo`, `@Gpfno`, `@GpfSuffix`, `@AdvAmount`, `@NetAmount`, `@GrossAmount`, `@ChallanNo`, `@ChallanAmount`, `@ChallanDate`,
    `@Dtofcompletion`, `@DtbillSubmission`)
  ON DUPLICATE KEY UPDATE AdvAmount = `@AdvAmount`, NetAmount = `@NetAmount`, GrossAmount = `@GrossAmount`, ChallanNo = `@ChallanNo`,
    ChallanAmount = `@ChallanAmount`, ChallanDate = `@ChallanDate`, Dtofcompletion = `@Dtofcompletion`, DtbillSubmission = `@DtbillSubmission`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS TelephoneGet;
DELIMITER //
CREATE PROCEDURE TelephoneGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, OfficeCode, PaidMonth, PaidYear, PreviousReading, CurrentReading, BillDate, ChallanNo, ChallanDate, ChallanAmount, ChallanFlag,
    DuplicateFlag FROM TelephoneBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Select_TelephoneDetails;
DELIMITER //
CREATE PROCEDURE Select_TelephoneDetails(`@TelephoneNo` VARCHAR(12), `@TOCode` VARCHAR(4))
BEGIN
  SELECT TokenNo, PaidMonth, PaidYear, PreviousReading, CurrentReading, BillDate, ChallanAmount FROM TelephoneBr
  WHERE TelephoneNo = `@TelephoneNo` AND SUBSTRING(TokenNo, 5, 4) = `@TOCode` ORDER BY TokenNo;
END //
DELIMITER ;

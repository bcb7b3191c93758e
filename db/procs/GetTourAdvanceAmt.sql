DROP PROCEDURE IF EXISTS GetTourAdvanceAmt;
DELIMITER //
CREATE PROCEDURE GetTourAdvanceAmt(IN `@TokenNo` BIGINT, IN `@Gpfno` VARCHAR(20), IN `@Gpfsuffix` VARCHAR(10))
BEGIN
  -- The advance of this person in the earlier tour-advance token, as the tour advance form saved it.
  SELECT CAST(Amount AS CHAR) FROM TourAdvanceDet WHERE TokenNo = `@TokenNo` AND GpfNo = `@Gpfno` AND GpfSuffix = `@Gpfsuffix`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS TourAdvanceSettlementGet;
DELIMITER //
CREATE PROCEDURE TourAdvanceSettlementGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, Gpfno, GpfSuffix, AdvAmount, ChallanNo, ChallanAmount, ChallanDate FROM TourAdvanceSettlement
  WHERE TokenNo = `@TokenNo` AND AdvTokenNo = 0;
END //
DELIMITER ;

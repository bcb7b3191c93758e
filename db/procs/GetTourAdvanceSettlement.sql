DROP PROCEDURE IF EXISTS GetTourAdvanceSettlement;
DELIMITER //
CREATE PROCEDURE GetTourAdvanceSettlement(IN `@TokenNo` BIGINT)
BEGIN
  SELECT AdvTokenNo, Gpfno, GpfSuffix, AdvAmount, NetAmount, GrossAmount, ChallanNo, ChallanAmount, ChallanDate, Dtofcompletion, DtbillSubmission
  FROM TourAdvanceSettlement WHERE TokenNo = `@TokenNo` ORDER BY AdvTokenNo;
END //
DELIMITER ;

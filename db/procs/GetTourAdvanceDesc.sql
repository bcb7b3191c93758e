DROP PROCEDURE IF EXISTS GetTourAdvanceDesc;
DELIMITER //
CREATE PROCEDURE GetTourAdvanceDesc(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, GpfNo, GpfSuffix, Amount FROM TourAdvanceDet WHERE TokenNo = `@TokenNo` ORDER BY GpfNo;
END //
DELIMITER ;

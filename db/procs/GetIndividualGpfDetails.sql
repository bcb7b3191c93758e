DROP PROCEDURE IF EXISTS GetIndividualGpfDetails;
DELIMITER //
CREATE PROCEDURE GetIndividualGpfDetails(IN `@tokenno` BIGINT, IN `@GpfNo` VARCHAR(10), IN `@GpfSuffix` VARCHAR(5), IN `@BillNature` CHAR(1))
BEGIN
  -- Date of the subscriber's last earlier advance/withdrawal of this nature (TPF lines of other bills).
  SELECT MAX(STR_TO_DATE(SanctionDate, '%d/%m/%Y')) FROM TPFDetails
  WHERE TPFNo = `@GpfNo` AND BillNature = `@BillNature` AND TokenNo <> `@tokenno`;
END //
DELIMITER ;

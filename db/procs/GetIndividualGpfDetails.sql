DROP PROCEDURE IF EXISTS GetIndividualGpfDetails;
DELIMITER //
CREATE PROCEDURE GetIndividualGpfDetails(IN `@tokenno` BIGINT, IN `@GpfNo` VARCHAR(10), IN `@GpfSuffix` VARCHAR(5), IN `@BillNature` CHAR(1))
BEGIN
  -- Date of the subscriber's last earlier advance/withdrawal of this nature (TPF lines and GPF/AIS PF bills of other bills).
  SELECT MAX(d) FROM (SELECT STR_TO_DATE(SanctionDate, '%d/%m/%Y') AS d FROM TPFDetails
    WHERE TPFNo = `@GpfNo` AND BillNature = `@BillNature` AND TokenNo <> `@tokenno`
  UNION ALL SELECT SanctionDate FROM GpfAispfBr
    WHERE GpfNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` AND BillNature = `@BillNature` AND TokenNo <> `@tokenno`) x;
END //
DELIMITER ;

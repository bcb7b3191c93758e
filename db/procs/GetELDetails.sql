DROP PROCEDURE IF EXISTS GetELDetails;
DELIMITER //
CREATE PROCEDURE GetELDetails(IN `@GpfNo` VARCHAR(10), IN `@GpfSuffix` VARCHAR(5))
BEGIN
  -- Earned leave encashments already drawn for the subscriber (look-up).
  SELECT TokenNo, Name, SanctionOrderNo, SanctionDate, ELDays, ELAmount FROM ELBr WHERE GpfNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` ORDER BY TokenNo;
END //
DELIMITER ;

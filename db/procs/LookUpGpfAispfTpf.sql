DROP PROCEDURE IF EXISTS LookUpGpfAispfTpf;
DELIMITER //
CREATE PROCEDURE LookUpGpfAispfTpf(IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5))
BEGIN
  -- GPF / AIS PF advances and withdrawals already drawn for the subscriber (look-up).
  SELECT TokenNo, BillNature, SanctionOrder, DATE_FORMAT(SanctionDate, '%d/%m/%Y') AS SanctionDate, AmtSanctioned FROM GpfAispfBr
  WHERE GpfNo = `@GpfNo` AND GpfSuffix = `@GpfSuffix` ORDER BY TokenNo;
END //
DELIMITER ;

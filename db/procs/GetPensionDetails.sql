DROP PROCEDURE IF EXISTS GetPensionDetails;
DELIMITER //
CREATE PROCEDURE GetPensionDetails(IN `@PpoNo` VARCHAR(20))
BEGIN
  -- Pension bills already audited for the PPO (look-up).
  SELECT TokenNo, PpoNo, Name, PensionMonth, PensionYear, ActualPension, TotalDeduction FROM PensionBr WHERE PpoNo = `@PpoNo` ORDER BY TokenNo;
END //
DELIMITER ;

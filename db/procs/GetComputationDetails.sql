DROP PROCEDURE IF EXISTS GetComputationDetails;
DELIMITER //
CREATE PROCEDURE GetComputationDetails(IN `@PpoNo` VARCHAR(15))
BEGIN
  -- Commutations already recorded for the PPO (look-up).
  SELECT TokenNo, PpoNo, Name, OriginalPension, CommutedPortion, Deduction FROM ComputationBr WHERE PpoNo = `@PpoNo` ORDER BY TokenNo;
END //
DELIMITER ;

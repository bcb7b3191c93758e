DROP PROCEDURE IF EXISTS DCRGAlreadyExists;
DELIMITER //
CREATE PROCEDURE DCRGAlreadyExists(IN `@PPONo` VARCHAR(15))
BEGIN
  -- Gratuities already drawn on the PPO, by the type's name as the form lists it.
  SELECT TokenNo, SanctionOrderNo, SanctionDate, IF(DCRGType = 'D', 'Death Gratuity', 'Retirement Gratuity') AS DCRGType, Deduction
  FROM DcrgBr WHERE PPONumber = `@PPONo`;
END //
DELIMITER ;

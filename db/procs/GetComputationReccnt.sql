DROP PROCEDURE IF EXISTS GetComputationReccnt;
DELIMITER //
CREATE PROCEDURE GetComputationReccnt(IN `@ppono` VARCHAR(15))
BEGIN
  -- Commutations already recorded for the PPO, returned.
  SET @__ret = (SELECT COUNT(*) FROM ComputationBr WHERE PpoNo = `@ppono`);
END //
DELIMITER ;

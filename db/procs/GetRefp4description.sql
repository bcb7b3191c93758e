DROP PROCEDURE IF EXISTS GetRefp4description;
DELIMITER //
CREATE PROCEDURE GetRefp4description(IN `@DPcode` VARCHAR(15))
BEGIN
  -- Description of a major head.
  SELECT Descr1 FROM BudMini WHERE MH_SM_MI = CONCAT(LEFT(`@DPcode`, 4), '00000');
END //
DELIMITER ;

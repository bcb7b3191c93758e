DROP PROCEDURE IF EXISTS GetBudMINIDescription;
DELIMITER //
CREATE PROCEDURE GetBudMINIDescription(IN `@DPCode` VARCHAR(9))
BEGIN
  -- Description of a major (MMMM00000), sub-major (MMMMSS000) or minor (MMMMSSNNN) head.
  SELECT Descr1 FROM BudMini WHERE MH_SM_MI = `@DPCode`;
END //
DELIMITER ;

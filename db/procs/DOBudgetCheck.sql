DROP PROCEDURE IF EXISTS DOBudgetCheck;
DELIMITER //
CREATE PROCEDURE DOBudgetCheck(IN `@DOCode` VARCHAR(5), IN `@DPCode` VARCHAR(15), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The super user's budget-check flag for the DO/DP pair (no row: the check applies).
  SELECT LOWER(Budgetflag) FROM DoBudgetFlag WHERE DOCode = `@DOCode` AND DPCode = `@DPCode`;
END //
DELIMITER ;

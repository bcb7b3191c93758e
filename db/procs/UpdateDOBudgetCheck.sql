DROP PROCEDURE IF EXISTS UpdateDOBudgetCheck;
DELIMITER //
CREATE PROCEDURE UpdateDOBudgetCheck(IN `@Budgetflag` VARCHAR(1), IN `@DOCode` VARCHAR(5), IN `@DPCode` VARCHAR(15), IN `@Username` VARCHAR(50))
BEGIN
  INSERT INTO DoBudgetFlag (DOCode, DPCode, Budgetflag, Username) VALUES (`@DOCode`, `@DPCode`, `@Budgetflag`, `@Username`)
  ON DUPLICATE KEY UPDATE Budgetflag = `@Budgetflag`, Username = `@Username`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS CheckBillBudgeted;
DELIMITER //
CREATE PROCEDURE CheckBillBudgeted(IN `@BillType` VARCHAR(6))
BEGIN
  -- Y/N: whether the bill type is checked against the budget (a scalar function's result).
  SET @__ret = (SELECT Budget FROM BillTypeMas WHERE BillType = `@BillType`);
END //
DELIMITER ;

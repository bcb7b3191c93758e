DROP PROCEDURE IF EXISTS GetCreditLongListDescription;
DELIMITER //
CREATE PROCEDURE GetCreditLongListDescription(IN `@DPCode` VARCHAR(15))
BEGIN
  -- Description of a head credited by deductions (its deduction subject, else its minor head).
  SELECT IFNULL((SELECT MIN(Subject) FROM RefP3 WHERE LEFT(DPCode, 11) = LEFT(`@DPCode`, 11)), (SELECT Descr1 FROM BudMini WHERE MH_SM_MI = LEFT(`@DPCode`, 9)));
END //
DELIMITER ;

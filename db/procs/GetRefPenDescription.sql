DROP PROCEDURE IF EXISTS GetRefPenDescription;
DELIMITER //
CREATE PROCEDURE GetRefPenDescription(IN `@DPCode` VARCHAR(15))
BEGIN
  -- Description of a pension head: its sub-head, else its minor head.
  SELECT IFNULL((SELECT `DESC` FROM BudSub WHERE MHCODE = LEFT(`@DPCode`, 11)), (SELECT Descr1 FROM BudMini WHERE MH_SM_MI = LEFT(`@DPCode`, 9)));
END //
DELIMITER ;

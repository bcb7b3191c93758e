DROP PROCEDURE IF EXISTS GetDescfromRefdprRefp3;
DELIMITER //
CREATE PROCEDURE GetDescfromRefdprRefp3(IN `@dpcode` VARCHAR(15))
BEGIN
  -- The head's description: the deduction head (RefP3) or else the budget sub-head.
  SELECT `Desc` FROM RefP3 WHERE DPCode = `@dpcode`
  UNION ALL SELECT `DESC` FROM BudSub WHERE MHCODE = LEFT(`@dpcode`, 11) LIMIT 1;
END //
DELIMITER ;

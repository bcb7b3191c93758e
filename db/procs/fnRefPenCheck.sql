DROP PROCEDURE IF EXISTS fnRefPenCheck;
DELIMITER //
CREATE PROCEDURE fnRefPenCheck(IN `@dpcode` VARCHAR(15))
BEGIN
  -- 1 when the pension code's head (first 11 characters) is a head of account.
  SET @__ret = (SELECT COUNT(*) > 0 FROM BudSub WHERE MHCODE = LEFT(`@dpcode`, 11));
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS fnMHCodeCheck4Nature;
DELIMITER //
CREATE PROCEDURE fnMHCodeCheck4Nature(IN `@MHCode` VARCHAR(4), IN `@Nature` VARCHAR(1))
BEGIN
  -- 1 when a head of account (BudSub) lies under the 4-digit major head, returned as the procedure's value.
  SET @__ret = IF(EXISTS(SELECT 1 FROM BudSub WHERE LEFT(MHCODE, 4) = LPAD(`@MHCode`, 4, '0')), 1, 0);
END //
DELIMITER ;

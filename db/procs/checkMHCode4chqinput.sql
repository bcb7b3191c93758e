DROP PROCEDURE IF EXISTS checkMHCode4chqinput;
DELIMITER //
CREATE PROCEDURE checkMHCode4chqinput(IN `@mhcode` VARCHAR(4))
BEGIN
  -- A row when some head of account lies under the 4-digit major head.
  SELECT MHCODE FROM BudSub WHERE LEFT(MHCODE, 4) = `@mhcode` LIMIT 1;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetRefdppDPCode;
DELIMITER //
CREATE PROCEDURE GetRefdppDPCode(IN `@MHCode` VARCHAR(4))
BEGIN
  -- a head of account under the 4-digit major head, if there is one
  SELECT MIN(MHCODE) FROM BudSub WHERE LEFT(MHCODE, 4) = `@MHCode` HAVING COUNT(*) > 0;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetSubject;
DELIMITER //
CREATE PROCEDURE GetSubject(IN `@mhcode` VARCHAR(4))
BEGIN
  -- The six heads (BudSub) of a receipt major head that head the chitta's columns A01-A06, blank when fewer.
  SELECT subject FROM (
    SELECT LEFT(`DESC`, 12) AS subject, MHCODE AS k FROM BudSub WHERE LEFT(MHCODE, 4) = `@mhcode`
    UNION ALL SELECT '', CONCAT('~', n) FROM (SELECT 1 n UNION SELECT 2 UNION SELECT 3 UNION SELECT 4 UNION SELECT 5 UNION SELECT 6) s
  ) t ORDER BY k LIMIT 6;
END //
DELIMITER ;

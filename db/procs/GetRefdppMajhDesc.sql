DROP PROCEDURE IF EXISTS GetRefdppMajhDesc;
DELIMITER //
CREATE PROCEDURE GetRefdppMajhDesc(IN `@majh` VARCHAR(4))
BEGIN
  -- A payment major head's description.
  SET @__ret = IFNULL((SELECT LEFT(`DESC`, 31) FROM BudSub WHERE LEFT(MHCODE, 4) = `@majh` ORDER BY MHCODE LIMIT 1), '');
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetRefdprMajhDesc;
DELIMITER //
CREATE PROCEDURE GetRefdprMajhDesc(IN `@majh` VARCHAR(4))
BEGIN
  -- A receipt major head's description.
  SET @__ret = IFNULL((SELECT LEFT(`DESC`, 31) FROM BudSub WHERE LEFT(MHCODE, 4) = `@majh` ORDER BY MHCODE LIMIT 1), '');
END //
DELIMITER ;

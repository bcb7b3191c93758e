DROP PROCEDURE IF EXISTS fnGetrefdeppDesc;
DELIMITER //
CREATE PROCEDURE fnGetrefdeppDesc(IN `@TpCode` VARCHAR(15))
BEGIN
  -- A deposit head's description.
  SET @__ret = IFNULL((SELECT LEFT(`DESC`, 30) FROM BudSub WHERE MHCODE = LEFT(`@TpCode`, 11)), '');
END //
DELIMITER ;

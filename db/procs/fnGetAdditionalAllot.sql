DROP PROCEDURE IF EXISTS fnGetAdditionalAllot;
DELIMITER //
CREATE PROCEDURE fnGetAdditionalAllot(IN `@DOCode` VARCHAR(5), IN `@DPCode` VARCHAR(15), IN `@billdate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  SET @__ret = (SELECT IFNULL(Addl_allot, 0) FROM DoAllotmentMas
    WHERE Docode = `@DOCode` AND Dpcode = `@DPCode` AND TOCode = `@TOCode` ORDER BY Fin_year DESC LIMIT 1);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Del_NGPayBill;
DELIMITER //
CREATE PROCEDURE Del_NGPayBill(`@BAS` CHAR(10), `@Unit` CHAR(10), `@Dep` VARCHAR(5), `@DOCode` VARCHAR(5), `@Desig` VARCHAR(10), `@Month` VARCHAR(10), `@Year` INT, `@Tokenno` BIGINT)
BEGIN
  DELETE FROM NGPayBill
  WHERE BAS = `@BAS` AND Unit = `@Unit` AND Dep = `@Dep` AND DOCode = `@DOCode` AND Desig = `@Desig` AND `Month` = `@Month` AND `Year` = `@Year` AND TokenNo = `@Tokenno`;
END //
DELIMITER ;

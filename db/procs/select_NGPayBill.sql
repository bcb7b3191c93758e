DROP PROCEDURE IF EXISTS select_NGPayBill;
DELIMITER //
CREATE PROCEDURE select_NGPayBill(`@BAS` CHAR(10), `@Unit` CHAR(10), `@Dep` VARCHAR(5), `@DOCode` VARCHAR(5), `@Desig` VARCHAR(10), `@Month` VARCHAR(10), `@Year` INT)
BEGIN
  SELECT TokenNo AS dgtokenno, Gross AS dggross, Net AS dgnet, SLO AS dgslo FROM NGPayBill
  WHERE BAS = `@BAS` AND Unit = `@Unit` AND Dep = `@Dep` AND DOCode = `@DOCode` AND Desig = `@Desig` AND `Month` = `@Month` AND `Year` = `@Year` ORDER BY TokenNo;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Update_NGPayBill;
DELIMITER //
CREATE PROCEDURE Update_NGPayBill(`@BAS` CHAR(10), `@Unit` CHAR(10), `@Dep` VARCHAR(5), `@DOCode` VARCHAR(5), `@Desig` VARCHAR(10), `@TokenNo` BIGINT, `@Month` VARCHAR(10), `@Year` INT, `@Gross` DECIMAL(14,2), `@Net` DECIMAL(14,2), `@SLO` CHAR(25))
BEGIN
  UPDATE NGPayBill SET Gross = `@Gross`, Net = `@Net`, SLO = `@SLO`
  WHERE BAS = `@BAS` AND Unit = `@Unit` AND Dep = `@Dep` AND DOCode = `@DOCode` AND Desig = `@Desig` AND `Month` = `@Month` AND `Year` = `@Year` AND TokenNo = `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Add_NGPayBill;
DELIMITER //
CREATE PROCEDURE Add_NGPayBill(`@BAS` CHAR(10), `@Unit` CHAR(10), `@Dep` VARCHAR(5), `@DOCode` VARCHAR(5), `@Desig` VARCHAR(10), `@TokenNo` BIGINT, `@Month` VARCHAR(10), `@Year` INT, `@Gross` DECIMAL(14,2), `@Net` DECIMAL(14,2), `@SLO` CHAR(25))
BEGIN
  INSERT INTO NGPayBill (BAS, Unit, Dep, DOCode, Desig, TokenNo, `Month`, `Year`, Gross, Net, SLO)
  VALUES (`@BAS`, `@Unit`, `@Dep`, `@DOCode`, `@Desig`, `@TokenNo`, `@Month`, `@Year`, `@Gross`, `@Net`, `@SLO`)
  ON DUPLICATE KEY UPDATE Gross = `@Gross`, Net = `@Net`, SLO = `@SLO`;
END //
DELIMITER ;

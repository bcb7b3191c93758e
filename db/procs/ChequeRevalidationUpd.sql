DROP PROCEDURE IF EXISTS ChequeRevalidationUpd;
DELIMITER //
CREATE PROCEDURE ChequeRevalidationUpd(`@TokenNo` BIGINT, `@ChequeNo` VARCHAR(10), `@DOCode` VARCHAR(10), `@TOCode` VARCHAR(4))
BEGIN
  UPDATE ChequeRevalidation SET Printed = 1
  WHERE ChequeNo = `@ChequeNo` AND DOCode = `@DOCode` AND TOCode = `@TOCode` AND Printed = 0
    AND (`@TokenNo` = 0 OR TokenNo = `@TokenNo`);
END //
DELIMITER ;

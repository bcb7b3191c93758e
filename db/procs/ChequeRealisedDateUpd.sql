DROP PROCEDURE IF EXISTS ChequeRealisedDateUpd;
DELIMITER //
CREATE PROCEDURE ChequeRealisedDateUpd(`@TokenNo` BIGINT, `@ChequeNo` VARCHAR(10), `@TOCode` VARCHAR(4), `@ChequeRealisedDate` DATETIME)
BEGIN
  UPDATE ChequeInd SET ChequeRealisedDate = `@ChequeRealisedDate`
  WHERE TokenNo = `@TokenNo` AND ChequeNo = `@ChequeNo` AND TOCode = `@TOCode`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS ControlMasDateUpdation;
DELIMITER //
CREATE PROCEDURE ControlMasDateUpdation(`@ecsdate` VARCHAR(10), `@ecsbatch` VARCHAR(1), `@EcsBatchChange` CHAR(1), `@STOCode` VARCHAR(4))
BEGIN
  UPDATE ControlMas SET SalEcsSetDate = `@ecsdate`, ecsbatch = IF(`@EcsBatchChange` = 'Y', `@ecsbatch`, ecsbatch)
  WHERE TOCode = `@STOCode`;
END //
DELIMITER ;

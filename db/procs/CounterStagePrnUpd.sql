DROP PROCEDURE IF EXISTS CounterStagePrnUpd;
DELIMITER //
CREATE PROCEDURE CounterStagePrnUpd(`@TokenNo` BIGINT, `@stat` BIGINT, `@ChqPrintedBy` VARCHAR(10), `@TOCode` VARCHAR(4))
BEGIN
  UPDATE CounterStage SET BillStatus = `@stat`, ChqPrintedBy = `@ChqPrintedBy`
  WHERE TokenNo = `@TokenNo` AND TOCode = `@TOCode`;
END //
DELIMITER ;

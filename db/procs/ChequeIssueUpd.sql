DROP PROCEDURE IF EXISTS ChequeIssueUpd;
DELIMITER //
CREATE PROCEDURE ChequeIssueUpd(`@TokenNo` BIGINT, `@chequeNo` VARCHAR(10), `@chqDyDate` DATETIME, `@ChqDeliveredTo` VARCHAR(100), `@ChqDeliveredBy` VARCHAR(50), `@chqDate` DATETIME)
BEGIN
  -- delivery of a printed cheque (all bills of a DDO cheque)
  UPDATE ChequeInd SET ChqDyDate = `@chqDyDate`, ChqDeliveredTo = `@ChqDeliveredTo`, ChqDeliveredBy = `@ChqDeliveredBy`
  WHERE ChequeNo = `@chequeNo` AND ChequePrinted = 1 AND ChqDyDate IS NULL
    AND TOCode = (SELECT TOCode FROM CounterStage WHERE TokenNo = `@TokenNo`);
END //
DELIMITER ;

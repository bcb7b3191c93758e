DROP PROCEDURE IF EXISTS ECSCreditHistoryINS;
DELIMITER //
CREATE PROCEDURE ECSCreditHistoryINS(`@ECSBatch` VARCHAR(11), `@OldDate` VARCHAR(20), `@NewDate` VARCHAR(20), `@Reason` VARCHAR(800), `@User` VARCHAR(50))
BEGIN
  INSERT INTO ECSCreditHistory (ECSBatch, OldDate, NewDate, Reason, UserId, ChangedOn)
  VALUES (`@ECSBatch`, `@OldDate`, `@NewDate`, `@Reason`, `@User`, NOW());
END //
DELIMITER ;

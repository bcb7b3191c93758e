DROP PROCEDURE IF EXISTS ECSCreditDetailsIns;
DELIMITER //
CREATE PROCEDURE ECSCreditDetailsIns(`@ECSBatch` VARCHAR(11), `@SettlementDate` VARCHAR(200), `@TotalRecords` VARCHAR(200), `@TotalAmount` VARCHAR(200), `@User` VARCHAR(50), `@TOCode` VARCHAR(4))
BEGIN
  INSERT INTO ECSCreditDetails (ECSBatch, TOCode, SettlementDate, TotalRecords, TotalAmount, Status, UserId, CreditedOn)
  VALUES (`@ECSBatch`, `@TOCode`, `@SettlementDate`, `@TotalRecords`, `@TotalAmount`, 'N', `@User`, NOW());
END //
DELIMITER ;

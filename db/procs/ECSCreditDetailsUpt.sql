DROP PROCEDURE IF EXISTS ECSCreditDetailsUpt;
DELIMITER //
CREATE PROCEDURE ECSCreditDetailsUpt(`@ECSBatch` VARCHAR(11), `@NewSettlementDate` VARCHAR(200), `@TotalRecords` VARCHAR(200), `@TotalAmount` VARCHAR(200), `@User` VARCHAR(50), `@TOCode` VARCHAR(4))
BEGIN
  UPDATE ECSCreditDetails SET SettlementDate = `@NewSettlementDate`, TotalRecords = `@TotalRecords`, TotalAmount = `@TotalAmount`,
    Status = 'N', UserId = `@User`, CreditedOn = NOW()
  WHERE ECSBatch = `@ECSBatch` AND TOCode = `@TOCode`;
END //
DELIMITER ;

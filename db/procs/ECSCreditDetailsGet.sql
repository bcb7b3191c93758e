DROP PROCEDURE IF EXISTS ECSCreditDetailsGet;
DELIMITER //
CREATE PROCEDURE ECSCreditDetailsGet(`@ECSBatch` VARCHAR(11), `@TOCode` VARCHAR(4))
BEGIN
  SELECT ECSBatch, SettlementDate, TotalRecords, TotalAmount, Status, UserId, CreditedOn FROM ECSCreditDetails
  WHERE ECSBatch = `@ECSBatch` AND TOCode = `@TOCode`;
END //
DELIMITER ;

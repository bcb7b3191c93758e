DROP PROCEDURE IF EXISTS DepositRefundGet;
DELIMITER //
CREATE PROCEDURE DepositRefundGet(IN `@DepositNo` BIGINT)
BEGIN
  SELECT DepositNo, RemittersName, Deposit_Type, DATE_FORMAT(DepositDate, '%d/%m/%Y') AS DepositDate, DepositAmount, BankChallanNumber, DPCode,
    RefAuthority, DepositPlace FROM DepositMaster WHERE DepositNo = `@DepositNo`;
END //
DELIMITER ;

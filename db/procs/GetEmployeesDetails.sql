DROP PROCEDURE IF EXISTS GetEmployeesDetails;
DELIMITER //
CREATE PROCEDURE GetEmployeesDetails(IN `@TokenNo` BIGINT)
BEGIN
  -- The employees of the ECS bill file, with the encrypted "net-account-bank" value.
  SELECT d.ECODE, d.NAME, d.evalue, d.BANKCODE, d.ACCTNO, d.ECSNET FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode
  WHERE c.TokenNo = `@TokenNo` ORDER BY d.BILLSLNO;
END //
DELIMITER ;

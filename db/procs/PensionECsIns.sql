DROP PROCEDURE IF EXISTS PensionECsIns;
DELIMITER //
CREATE PROCEDURE PensionECsIns(IN `@TokenNo` BIGINT, IN `@BankCode` VARCHAR(9), IN `@AccountNo` VARCHAR(15), IN `@Name` VARCHAR(40),
  IN `@ActualPension` DECIMAL(18, 2), IN `@ecode` VARCHAR(10))
BEGIN
  -- the pensioner paid by ECS: one payee row of the bill, linked by its token
  INSERT INTO ECSData (LinkCode, ECODE, BILLSLNO, NAME, BNET, ECSNET, BANKCODE, ACCTNO, docode, ecs, dpcode, nature, billtype)
  SELECT CAST(TokenNo AS CHAR), `@ecode`, 1, `@Name`, `@ActualPension`, `@ActualPension`, `@BankCode`, `@AccountNo`, DOCode, '1', DPCode, 'N', LEFT(BillType, 2)
  FROM CounterStage WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

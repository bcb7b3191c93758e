DROP PROCEDURE IF EXISTS GetChequeRevalidation;
DELIMITER //
CREATE PROCEDURE GetChequeRevalidation(`@TokenNo` BIGINT, `@ChequeNo` VARCHAR(10), `@DOCode` VARCHAR(10), `@TOCode` VARCHAR(4))
BEGIN
  -- revalidations of the cheque not yet printed on it (token 0: any bill of the cheque)
  SELECT TokenNo, ChequeNo, Reason, RevalidatedOn FROM ChequeRevalidation
  WHERE ChequeNo = `@ChequeNo` AND DOCode = `@DOCode` AND TOCode = `@TOCode` AND Printed = 0
    AND (`@TokenNo` = 0 OR TokenNo = `@TokenNo`);
END //
DELIMITER ;

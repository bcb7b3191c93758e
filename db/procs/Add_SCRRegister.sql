DROP PROCEDURE IF EXISTS Add_SCRRegister;
DELIMITER //
CREATE PROCEDURE Add_SCRRegister(`@TokenNo` BIGINT, `@BillPresentedDate` DATETIME, `@GONO` VARCHAR(10), `@GODate` DATETIME, `@SanctionAmount` DECIMAL(12,2), `@PaidAmount` DECIMAL(12,2), `@Subject` VARCHAR(150))
BEGIN
  INSERT INTO SCRRegister (TokenNo, BillPresentedDate, GONO, GODate, SanctionAmount, PaidAmount, Subject)
  VALUES (`@TokenNo`, `@BillPresentedDate`, `@GONO`, `@GODate`, `@SanctionAmount`, `@PaidAmount`, `@Subject`)
  ON DUPLICATE KEY UPDATE BillPresentedDate = `@BillPresentedDate`, GONO = `@GONO`, GODate = `@GODate`, SanctionAmount = `@SanctionAmount`, PaidAmount = `@PaidAmount`, Subject = `@Subject`;
END //
DELIMITER ;

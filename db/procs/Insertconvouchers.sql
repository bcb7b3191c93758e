DROP PROCEDURE IF EXISTS Insertconvouchers;
DELIMITER //
CREATE PROCEDURE Insertconvouchers(`@TokenNo` BIGINT, `@VoucherNo` VARCHAR(50), `@Amount` BIGINT, `@OfficeName` VARCHAR(100))
BEGIN
  INSERT INTO ConVouchers (TokenNo, VoucherNo, Amount, OfficeName) VALUES (`@TokenNo`, `@VoucherNo`, `@Amount`, `@OfficeName`);
END //
DELIMITER ;

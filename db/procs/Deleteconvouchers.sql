DROP PROCEDURE IF EXISTS Deleteconvouchers;
DELIMITER //
CREATE PROCEDURE Deleteconvouchers(`@TokenNo` BIGINT, `@VoucherId` BIGINT)
BEGIN
  DELETE FROM ConVouchers WHERE TokenNo = `@TokenNo` AND VoucherId = `@VoucherId`;
END //
DELIMITER ;

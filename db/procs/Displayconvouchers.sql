DROP PROCEDURE IF EXISTS Displayconvouchers;
DELIMITER //
CREATE PROCEDURE Displayconvouchers(`@TokenNo` BIGINT)
BEGIN
  SELECT VoucherId, VoucherNo, Amount, OfficeName FROM ConVouchers WHERE TokenNo = `@TokenNo` ORDER BY VoucherId;
END //
DELIMITER ;

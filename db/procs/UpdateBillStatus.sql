DROP PROCEDURE IF EXISTS UpdateBillStatus;
DELIMITER //
CREATE PROCEDURE UpdateBillStatus(`@mTokenNo` BIGINT, `@billstatus` INT)
BEGIN
  UPDATE CounterStage SET BillStatus = `@billstatus` WHERE TokenNo = `@mTokenNo`;
END //
DELIMITER ;

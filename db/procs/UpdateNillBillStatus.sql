DROP PROCEDURE IF EXISTS UpdateNillBillStatus;
DELIMITER //
CREATE PROCEDURE UpdateNillBillStatus(IN `@TokenNo` BIGINT, IN `@DyDate` DATETIME)
BEGIN
  -- A nil bill (fully adjusted) is passed without a pass order.
  UPDATE CounterStage SET BillStatus = 7, passeddate = `@DyDate` WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS UpdateStatusInCounter;
DELIMITER //
CREATE PROCEDURE UpdateStatusInCounter(IN `@TokenNo` BIGINT)
BEGIN
  -- The counter receives an online-submitted bill: it enters the counter stage like a bill accepted at the desk.
  UPDATE CounterStage SET BillStatus = 1, PresentedDate = NOW() WHERE TokenNo = `@TokenNo` AND BillMode = 'O' AND BillStatus = 0;
END //
DELIMITER ;

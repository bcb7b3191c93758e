DROP PROCEDURE IF EXISTS UpdateOnlineBillRejectStatus;
DELIMITER //
CREATE PROCEDURE UpdateOnlineBillRejectStatus(IN `@TokenNo` BIGINT)
BEGIN
  -- An on-line bill objected to on its check-list before the counter takes it is rejected with its objection memo (21).
  UPDATE CounterStage SET BillStatus = 21 WHERE TokenNo = `@TokenNo` AND BillMode = 'O' AND BillStatus IN (0, 99);
END //
DELIMITER ;

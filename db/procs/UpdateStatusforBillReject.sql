DROP PROCEDURE IF EXISTS UpdateStatusforBillReject;
DELIMITER //
CREATE PROCEDURE UpdateStatusforBillReject(IN `@TokenNo` BIGINT)
BEGIN
  -- The final audit level returns the bill with its objection memo: rejected by the auditors (21).
  UPDATE CounterStage SET BillStatus = 21 WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

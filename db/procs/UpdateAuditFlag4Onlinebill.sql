DROP PROCEDURE IF EXISTS UpdateAuditFlag4Onlinebill;
DELIMITER //
CREATE PROCEDURE UpdateAuditFlag4Onlinebill(IN `@TokenNo` BIGINT)
BEGIN
  -- An on-line bill whose check-list shows no objection leaves the DDO's check (99) for the on-line counter (0).
  UPDATE CounterStage SET BillStatus = 0 WHERE TokenNo = `@TokenNo` AND BillMode = 'O' AND BillStatus = 99;
END //
DELIMITER ;

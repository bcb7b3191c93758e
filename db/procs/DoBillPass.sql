DROP PROCEDURE IF EXISTS DoBillPass;
DELIMITER //
CREATE PROCEDURE DoBillPass(IN `@TokenNo` BIGINT, IN `@userTypeId` TINYINT UNSIGNED)
BEGIN
  -- An audited bill passes on (1 row): Auditor1 (2) hands it to Auditor2, Auditor2 (3) to Auditor3 or, when the office audits
  -- at two levels, passes it; the last level (audit level + 1) passes it only once its pass order is recorded.
  DECLARE v_last INT DEFAULT (SELECT m.Audit_Level + 1 FROM CounterStage c JOIN ControlMas m ON m.TOCode = c.TOCode WHERE c.TokenNo = `@TokenNo`);
  IF `@userTypeId` = v_last THEN
    UPDATE CounterStage SET BillStatus = 7, passeddate = NOW()
    WHERE TokenNo = `@TokenNo` AND BillStatus = 2 * `@userTypeId` - 2 AND EXISTS (SELECT 1 FROM PassOrder p WHERE p.TokenNo = `@TokenNo`);
  ELSE
    UPDATE CounterStage SET BillStatus = BillStatus + 1 WHERE TokenNo = `@TokenNo` AND BillStatus = 2 * `@userTypeId` - 2 AND `@userTypeId` IN (2, 3);
  END IF;
END //
DELIMITER ;

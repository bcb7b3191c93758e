DROP PROCEDURE IF EXISTS RollBackBulkInsertion;
DELIMITER //
CREATE PROCEDURE RollBackBulkInsertion(IN `@LinkCode` VARCHAR(18))
BEGIN
  -- Undo a failed ECS save: the token, its P1-P4 rows and the file's ECS rows.
  DELETE p FROM P1 p JOIN CounterStage c ON c.TokenNo = p.TokenNo WHERE c.Lnkcode = `@LinkCode`;
  DELETE p FROM P2 p JOIN CounterStage c ON c.TokenNo = p.TokenNo WHERE c.Lnkcode = `@LinkCode`;
  DELETE p FROM P3 p JOIN CounterStage c ON c.TokenNo = p.TokenNo WHERE c.Lnkcode = `@LinkCode`;
  DELETE p FROM P4 p JOIN CounterStage c ON c.TokenNo = p.TokenNo WHERE c.Lnkcode = `@LinkCode`;
  DELETE FROM CounterStage WHERE Lnkcode = `@LinkCode`;
  DELETE FROM ECSData WHERE LinkCode = `@LinkCode`;
  DELETE FROM ECSMas WHERE LinkCode = `@LinkCode`;
END //
DELIMITER ;

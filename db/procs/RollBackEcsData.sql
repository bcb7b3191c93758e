DROP PROCEDURE IF EXISTS RollBackEcsData;
DELIMITER //
CREATE PROCEDURE RollBackEcsData(IN `@LinkCode` VARCHAR(18))
BEGIN
  -- Employee records of a file not yet under a token, before they are loaded again.
  DELETE FROM ECSData WHERE LinkCode = `@LinkCode` AND NOT EXISTS (SELECT 1 FROM CounterStage WHERE Lnkcode = `@LinkCode`);
  DELETE FROM ECSMas WHERE LinkCode = `@LinkCode` AND NOT EXISTS (SELECT 1 FROM CounterStage WHERE Lnkcode = `@LinkCode`);
END //
DELIMITER ;

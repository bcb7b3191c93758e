DROP PROCEDURE IF EXISTS GetEcsNet;
DELIMITER //
CREATE PROCEDURE GetEcsNet(`@ecstype` VARCHAR(1), `@batchnumber` VARCHAR(11), `@TOCode` VARCHAR(4))
BEGIN
  SELECT CAST(IFNULL(SUM(m.ECSNet), 0) AS SIGNED) FROM CounterStage c JOIN ECSMas m ON m.LinkCode = c.Lnkcode
  WHERE c.ecsbatch = `@batchnumber` AND c.TOCode = `@TOCode`;
END //
DELIMITER ;

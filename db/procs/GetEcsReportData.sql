DROP PROCEDURE IF EXISTS GetEcsReportData;
DELIMITER //
CREATE PROCEDURE GetEcsReportData(`@ecs` VARCHAR(1), `@batchnumber` VARCHAR(11), `@TOCode` VARCHAR(7))
BEGIN
  SELECT c.DOCode AS docode, c.TokenNo AS tokenno, CAST(m.ECSNet AS SIGNED) AS BillAmount
  FROM CounterStage c JOIN ECSMas m ON m.LinkCode = c.Lnkcode
  WHERE c.ecsbatch = `@batchnumber` AND c.TOCode = `@TOCode` ORDER BY c.DOCode, c.TokenNo;
END //
DELIMITER ;

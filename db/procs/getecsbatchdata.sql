DROP PROCEDURE IF EXISTS getecsbatchdata;
DELIMITER //
CREATE PROCEDURE getecsbatchdata(`@TOCode` VARCHAR(4))
BEGIN
  -- the office's bills in an ECS batch not yet credited
  SELECT c.TokenNo AS tokenno, c.ecsbatch, c.DOCode AS docode, c.BillAmount
  FROM CounterStage c
  WHERE c.TOCode = `@TOCode` AND c.ecsbatch IS NOT NULL AND c.ecsbatch <> ''
    AND NOT EXISTS (SELECT 1 FROM ECSCreditDetails d WHERE d.ECSBatch = c.ecsbatch AND d.TOCode = c.TOCode)
  ORDER BY c.ecsbatch, c.TokenNo;
END //
DELIMITER ;

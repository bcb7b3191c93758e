DROP PROCEDURE IF EXISTS GetDetailsForRevert;
DELIMITER //
CREATE PROCEDURE GetDetailsForRevert(IN `@TokenNo` BIGINT, IN `@type` VARCHAR(1), IN `@batchno` VARCHAR(16))
BEGIN
  -- The bills of an ECS batch (type 1) or one token (type 0), in the grid's order: token, batch, amount, DO, settlement date, status.
  SELECT c.TokenNo, c.ecsbatch AS EcsBatch, c.BillAmount AS Amount, c.DOCode, c.ecssetdate AS SettlementDate, c.BillStatus,
    m.Office AS Treasury
  FROM CounterStage c JOIN ControlMas m ON m.TOCode = c.TOCode
  WHERE (`@type` = '1' AND c.ecsbatch = `@batchno`) OR (`@type` = '0' AND c.TokenNo = `@TokenNo` AND c.ecsbatch IS NOT NULL)
  ORDER BY c.TokenNo;
END //
DELIMITER ;

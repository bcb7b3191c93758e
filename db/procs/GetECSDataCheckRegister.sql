DROP PROCEDURE IF EXISTS GetECSDataCheckRegister;
DELIMITER //
CREATE PROCEDURE GetECSDataCheckRegister(IN `@ecsbatch` VARCHAR(11), IN `@userid` VARCHAR(10), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The employees of the batch's bills, grouped by token (net amount inside evalue).
  SELECT c.TokenNo AS Tokenno, d.evalue FROM CounterStage c JOIN ECSData d ON d.LinkCode = c.Lnkcode
  WHERE c.ecsbatch = `@ecsbatch` AND c.TOCode = `@TOCode` ORDER BY c.TokenNo, d.BILLSLNO;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetECSPaymentRegister;
DELIMITER //
CREATE PROCEDURE GetECSPaymentRegister(IN `@ecsbatch` VARCHAR(11), IN `@TOCode` VARCHAR(4))
BEGIN
  SELECT c.DOCode AS docode, o.DODESC AS dodesc, c.TokenNo AS tokenno, IFNULL(m.BillNet, 0) AS bnet, IFNULL(m.PTax, 0) AS ptax,
    IFNULL(m.nsdecs, 0) AS nsdecs, IFNULL(m.nsdchq, 0) AS nsdchq, IFNULL(m.ECSNet, 0) AS ecsnet
  FROM CounterStage c JOIN ECSMas m ON m.LinkCode = c.Lnkcode LEFT JOIN DdoMas o ON o.DOCODE = c.DOCode AND o.TOCode = c.TOCode
  WHERE c.ecsbatch = `@ecsbatch` AND c.TOCode = `@TOCode` ORDER BY c.DOCode, c.TokenNo;
END //
DELIMITER ;

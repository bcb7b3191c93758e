DROP PROCEDURE IF EXISTS GetECScheckRegister;
DELIMITER //
CREATE PROCEDURE GetECScheckRegister(IN `@ecsbatch` VARCHAR(11), IN `@userid` VARCHAR(10), IN `@TOCode` VARCHAR(4))
BEGIN
  -- One line per bill of the batch.
  SELECT CAST(ROW_NUMBER() OVER (ORDER BY c.TokenNo) AS SIGNED) AS bpsno, c.TokenNo AS Tokenno, m.BillNo AS Billno, IFNULL(m.BillNet, 0) AS bnet,
    IFNULL(m.PTax, 0) AS Ptax, IFNULL(m.NSDeduction, 0) AS nsdtotal, IFNULL(m.ECSNet, 0) AS ECSNet,
    DATE_FORMAT(c.passeddate, '%d/%m/%Y') AS bpdate, c.ecssetdate AS setdate
  FROM CounterStage c JOIN ECSMas m ON m.LinkCode = c.Lnkcode
  WHERE c.ecsbatch = `@ecsbatch` AND c.TOCode = `@TOCode` ORDER BY c.TokenNo;
END //
DELIMITER ;

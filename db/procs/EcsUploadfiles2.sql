DROP PROCEDURE IF EXISTS EcsUploadfiles2;
DELIMITER //
CREATE PROCEDURE EcsUploadfiles2(IN `@ecsbatch` VARCHAR(11), IN `@settledate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- One line per employee credited.
  SELECT c.TokenNo AS tokenno, CONCAT(c.DOCode, d.BILLNO) AS dobill, d.BANKCODE AS bankcode, d.accttype, d.ledgno AS ledgerno, d.ACCTNO AS acctno,
    d.NAME AS creditedto, o.DODESC AS creditedby, d.ECODE AS ecode, d.ECSNET AS ecsnet
  FROM CounterStage c JOIN ECSData d ON d.LinkCode = c.Lnkcode LEFT JOIN DdoMas o ON o.DOCODE = c.DOCode AND o.TOCode = c.TOCode
  WHERE c.ecsbatch = `@ecsbatch` AND c.TOCode = `@TOCode` ORDER BY c.TokenNo, d.BILLSLNO;
END //
DELIMITER ;

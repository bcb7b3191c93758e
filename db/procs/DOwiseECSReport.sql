DROP PROCEDURE IF EXISTS DOwiseECSReport;
DELIMITER //
CREATE PROCEDURE DOwiseECSReport(IN `@ecsbatch` VARCHAR(11), IN `@setdate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The batch's bills by drawing officer (the debit to each DO).
  SELECT c.DOCode AS docode, o.DODESC AS dodesc, m.BillNo AS billno, DATE_FORMAT(c.PresentedDate, '%d/%m/%Y') AS pre_date, c.TokenNo AS tokenno,
    DATE_FORMAT(c.passeddate, '%d/%m/%Y') AS bp_date, IFNULL(m.BillNet, 0) AS billnet, IFNULL(m.PTax, 0) AS ptax, IFNULL(m.nsdchq, 0) AS nsdchq,
    IFNULL(m.nsdecs, 0) AS nsdecs, IFNULL(m.ECSNet, 0) AS ecsnet
  FROM CounterStage c JOIN ECSMas m ON m.LinkCode = c.Lnkcode LEFT JOIN DdoMas o ON o.DOCODE = c.DOCode AND o.TOCode = c.TOCode
  WHERE c.ecsbatch = `@ecsbatch` AND c.TOCode = `@TOCode` ORDER BY c.DOCode, c.TokenNo;
END //
DELIMITER ;

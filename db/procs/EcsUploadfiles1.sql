DROP PROCEDURE IF EXISTS EcsUploadfiles1;
DELIMITER //
CREATE PROCEDURE EcsUploadfiles1(IN `@ecsbatch` VARCHAR(11), IN `@settledate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- One line per bill of the batch for the bank's upload.
  SELECT CONCAT(c.DOCode, m.BillNo) AS dobill, DATE_FORMAT(c.passeddate, '%d/%m/%Y') AS bpdate, DATE_FORMAT(c.PresentedDate, '%d/%m/%Y') AS pre_date,
    IFNULL(m.BillNet, 0) AS bnet, IFNULL(m.PTax, 0) AS ptax, IFNULL(m.NSDeduction, 0) AS nsd, IFNULL(m.nsdecs, 0) AS nsdecs, IFNULL(m.nsdchq, 0) AS nsdchq,
    IFNULL(m.ECSNet, 0) AS ecsnet, c.TokenNo AS tokenno, c.DPCode AS dpcode, DATE_FORMAT(`@settledate`, '%d') AS ecsday, 'S' AS billflag,
    LEFT(c.BillType, 3) AS billtype, 'P' AS nature, r.user_no AS userno, IFNULL(m.repflg, 'N') AS repflag,
    DATE_FORMAT(`@settledate`, '%d/%m/%Y') AS settlementdate, CAST(ROW_NUMBER() OVER (ORDER BY c.TokenNo) AS SIGNED) AS bpsno
  FROM CounterStage c JOIN ECSMas m ON m.LinkCode = c.Lnkcode LEFT JOIN RBICONTROL r ON r.TOCode = c.TOCode
  WHERE c.ecsbatch = `@ecsbatch` AND c.TOCode = `@TOCode` ORDER BY c.TokenNo;
END //
DELIMITER ;

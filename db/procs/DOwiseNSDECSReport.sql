DROP PROCEDURE IF EXISTS DOwiseNSDECSReport;
DELIMITER //
CREATE PROCEDURE DOwiseNSDECSReport(IN `@ecsbatch` VARCHAR(11), IN `@setdate` DATETIME, IN `@docode` VARCHAR(5), IN `@tocode` VARCHAR(4))
BEGIN
  -- The DO's NSD (non-salary deduction) credits of the batch: rows flagged G or N.
  SELECT d.ECSNET AS nsd, k.BAN_NAME AS bankname, b.BR_NAME AS branch, d.NAME AS name, d.ACCTNO AS acctno, d.BANKCODE AS bankcode
  FROM CounterStage c JOIN ECSData d ON d.LinkCode = c.Lnkcode
    LEFT JOIN BranchMas b ON b.RBI_CODE = d.BANKCODE AND b.TOCode = c.TOCode
    LEFT JOIN BankMas k ON LEFT(k.RBICODE, 5) = LEFT(d.BANKCODE, 5) AND k.TOCode = c.TOCode
  WHERE c.ecsbatch = `@ecsbatch` AND c.TOCode = `@tocode` AND c.DOCode = `@docode` AND d.ecs IN ('G', 'N') ORDER BY d.BANKCODE, d.NAME;
END //
DELIMITER ;

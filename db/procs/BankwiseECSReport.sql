DROP PROCEDURE IF EXISTS BankwiseECSReport;
DELIMITER //
CREATE PROCEDURE BankwiseECSReport(IN `@ecsbatch` VARCHAR(11), IN `@setdate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The batch's credits by bank branch.
  SELECT d.NAME AS name, d.accttype, k.BAN_NAME AS ban_name, b.BR_NAME AS br_name, d.BANKCODE AS brcode, d.ACCTNO AS acctno, d.ECSNET AS ecsnet
  FROM CounterStage c JOIN ECSData d ON d.LinkCode = c.Lnkcode
    LEFT JOIN BranchMas b ON b.RBI_CODE = d.BANKCODE AND b.TOCode = c.TOCode
    LEFT JOIN BankMas k ON LEFT(k.RBICODE, 5) = LEFT(d.BANKCODE, 5) AND k.TOCode = c.TOCode
  WHERE c.ecsbatch = `@ecsbatch` AND c.TOCode = `@TOCode` AND d.ecs IN ('S', 'O') ORDER BY d.BANKCODE, d.NAME;
END //
DELIMITER ;

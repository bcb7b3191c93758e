DROP PROCEDURE IF EXISTS GetEcsDataforRBI;
DELIMITER //
CREATE PROCEDURE GetEcsDataforRBI(IN `@ecsbatch` VARCHAR(11), IN `@settledate` DATETIME, IN `@ecs` VARCHAR(2), IN `@TOCode` VARCHAR(4))
BEGIN
  -- ACH credit records in the order the page reads them by position: 0 Flag, 1 destination IFSC, 2 account type, 3 ledger folio,
  -- 4 account, 5 name, 6 sponsor IFSC, 7 user number, 8 user name, 9 branch code, 10 amount (1, 4, 10 come from evalue).
  SELECT '1' AS Flag, CAST('' AS CHAR(11)) AS DES_CODE, d.accttype AS acct_type, d.ledgno, CAST('' AS CHAR(35)) AS PEN_ACCNO, d.NAME,
    r.spon_bbcod, r.user_no, LEFT(r.user_name, 20) AS user_name, d.BANKCODE, CAST('' AS CHAR(15)) AS AMOUNT, d.evalue
  FROM CounterStage c JOIN ECSData d ON d.LinkCode = c.Lnkcode LEFT JOIN RBICONTROL r ON r.TOCode = c.TOCode
  WHERE c.ecsbatch = `@ecsbatch` AND c.TOCode = `@TOCode` AND d.ecs = `@ecs` ORDER BY d.BANKCODE, c.TokenNo, d.BILLSLNO;
END //
DELIMITER ;

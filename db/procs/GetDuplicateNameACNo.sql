DROP PROCEDURE IF EXISTS GetDuplicateNameACNo;
DELIMITER //
CREATE PROCEDURE GetDuplicateNameACNo(IN `@Month` INT, IN `@Year` INT, IN `@Type` VARCHAR(1), IN `@TOCode` VARCHAR(4), IN `@EcsBatch` VARCHAR(11))
BEGIN
  -- Employees paid by ECS whose name (Type N) or account number (Type A) occurs more than once,
  -- in one batch, or (no batch) in the bills of a pay month.
  SELECT d.docode, d.NAME, b.BillDesc, d.ECSNET, d.BANKCODE, d.ACCTNO,
    c.ecssetdate AS setdate, c.TokenNo AS tokenno
  FROM CounterStage c JOIN ECSMas m ON m.LinkCode = c.Lnkcode JOIN ECSData d ON d.LinkCode = c.Lnkcode LEFT JOIN BillTypeMas b ON b.BillType = c.BillType
  WHERE c.TOCode = `@TOCode` AND c.ecsbatch IS NOT NULL
    AND (IFNULL(`@EcsBatch`, '') = '' AND m.BillMonth = `@Month` AND m.BillYear = `@Year` OR c.ecsbatch = `@EcsBatch`)
    AND (CASE WHEN `@Type` = 'N' THEN d.NAME ELSE d.ACCTNO END) IN (
      SELECT CASE WHEN `@Type` = 'N' THEN d2.NAME ELSE d2.ACCTNO END
      FROM CounterStage c2 JOIN ECSMas m2 ON m2.LinkCode = c2.Lnkcode JOIN ECSData d2 ON d2.LinkCode = c2.Lnkcode
      WHERE c2.TOCode = `@TOCode` AND c2.ecsbatch IS NOT NULL
        AND (IFNULL(`@EcsBatch`, '') = '' AND m2.BillMonth = `@Month` AND m2.BillYear = `@Year` OR c2.ecsbatch = `@EcsBatch`)
      GROUP BY 1 HAVING COUNT(*) > 1)
  ORDER BY CASE WHEN `@Type` = 'N' THEN d.NAME ELSE d.ACCTNO END, c.TokenNo;
END //
DELIMITER ;

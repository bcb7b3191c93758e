DROP PROCEDURE IF EXISTS GetEcrollData;
DELIMITER //
CREATE PROCEDURE GetEcrollData(`@FromDate` DATETIME, `@TODate` DATETIME, `@BankCode` VARCHAR(3), `@TOCode` VARCHAR(4))
BEGIN
  -- the ECS credits of the salary bills paid in the period, per bank (or ALL) and payment date
  SELECT b.BAN_NAME AS BankName, DATE_FORMAT(p.`date`, '%d/%m/%Y') AS Date, CAST(SUM(d.ECSNET) AS SIGNED) AS Gpay
  FROM ECSData d JOIN CounterStage c ON c.Lnkcode = d.LinkCode JOIN P1 p ON p.TokenNo = c.TokenNo
    JOIN BankMas b ON b.RBICODE = d.BANKCODE AND b.TOCode = c.TOCode
  WHERE c.TOCode = `@TOCode` AND p.`date` BETWEEN DATE(`@FromDate`) AND DATE(`@TODate`)
    AND (`@BankCode` = 'ALL' OR SUBSTRING(b.RBICODE, 3, 3) = `@BankCode`)
  GROUP BY b.BAN_NAME, p.`date`
  ORDER BY b.BAN_NAME, p.`date`;
END //
DELIMITER ;

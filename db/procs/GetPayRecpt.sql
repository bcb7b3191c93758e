DROP PROCEDURE IF EXISTS GetPayRecpt;
DELIMITER //
CREATE PROCEDURE GetPayRecpt(IN `@stocode` VARCHAR(5), IN `@mon` INT, IN `@yr` INT)
BEGIN
  -- Per day of the month: bills paid other than by cheque (passed ECS bills) and receipts (challans); 9999 = all STOs.
  SELECT DATE_FORMAT(d, '%d/%m/%Y') AS dt, CAST(SUM(p) AS SIGNED) AS payments, CAST(SUM(r) AS SIGNED) AS receipts
  FROM (
    SELECT DATE(passeddate) AS d, BillAmount AS p, 0 AS r FROM CounterStage
    WHERE ecs = '1' AND passeddate IS NOT NULL AND (TOCode = `@stocode` OR `@stocode` = '9999')
      AND MONTH(passeddate) = `@mon` AND YEAR(passeddate) = `@yr`
    UNION ALL
    SELECT `date`, 0, IFNULL(NPay, 0) FROM R1
    WHERE (TOCode = `@stocode` OR `@stocode` = '9999') AND MONTH(`date`) = `@mon` AND YEAR(`date`) = `@yr`
  ) t GROUP BY d ORDER BY d;
END //
DELIMITER ;

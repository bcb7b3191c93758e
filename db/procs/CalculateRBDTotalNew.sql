DROP PROCEDURE IF EXISTS CalculateRBDTotalNew;
DELIMITER //
CREATE PROCEDURE CalculateRBDTotalNew(IN `@dateTr` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- The day's payments (P1) and receipts (R1) of the STO, gross, net and transfer credits.
  SELECT CAST(IFNULL(SUM(GPay), 0) AS SIGNED) AS p1gpay, CAST(IFNULL(SUM(NPay), 0) AS SIGNED) AS p1net, CAST(IFNULL(SUM(Deduction), 0) AS SIGNED) AS p1tc,
    (SELECT CAST(IFNULL(SUM(GPay), 0) AS SIGNED) FROM R1 WHERE DATE(InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@Stocode`)) AS r1gpay,
    (SELECT CAST(IFNULL(SUM(NPay), 0) AS SIGNED) FROM R1 WHERE DATE(InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@Stocode`)) AS r1net
  FROM P1 WHERE DATE(InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@Stocode`);
END //
DELIMITER ;

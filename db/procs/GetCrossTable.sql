DROP PROCEDURE IF EXISTS GetCrossTable;
DELIMITER //
CREATE PROCEDURE GetCrossTable(IN `@TransdateTr` DATETIME, IN `@stocode` VARCHAR(4))
BEGIN
  -- Input-I (the day's bills, P1) and Input-II (the day's challans, R1, and the bills' deductions, P3): cash, transfers, gross; vouchers and challans.
  SELECT
    (SELECT CAST(IFNULL(SUM(NPay), 0) AS SIGNED) FROM P1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@stocode`) AND Nature NOT IN ('C', 'U') AND IFNULL(PaymentType, '') <> 'D') AS cash1,
    (SELECT CAST(IFNULL(SUM(NPay), 0) AS SIGNED) FROM P1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@stocode`) AND Nature = 'U' AND IFNULL(PaymentType, '') <> 'D') AS cash2,
    (SELECT CAST(IFNULL(SUM(GPay), 0) AS SIGNED) FROM P1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@stocode`) AND Nature = 'U') AS dedrefnd,
    (SELECT CAST(IFNULL(SUM(Deduction), 0) AS SIGNED) FROM P1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@stocode`) AND Nature <> 'C') AS deduct1,
    (SELECT CAST(IFNULL(SUM(NPay), 0) AS SIGNED) FROM P1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@stocode`) AND Nature <> 'C' AND PaymentType = 'D') AS deduct2,
    CAST(0 AS SIGNED) AS deduct3, CAST(0 AS SIGNED) AS deduct4,
    (SELECT CAST(IFNULL(SUM(GPay), 0) AS SIGNED) FROM P1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@stocode`) AND Nature NOT IN ('C', 'U')) AS gross1,
    (SELECT CAST(IFNULL(SUM(GPay), 0) AS SIGNED) FROM P1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@stocode`) AND Nature = 'U') AS gross2,
    (SELECT CAST(IFNULL(SUM(NPay), 0) AS SIGNED) FROM R1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@stocode`) AND IFNULL(PaymentType, '') <> 'D') AS cash11,
    CAST(0 AS SIGNED) AS cash22, CAST(0 AS SIGNED) AS ded1,
    (SELECT CAST(IFNULL(SUM(P3.Amt), 0) AS SIGNED) FROM P3 JOIN P1 ON P1.TokenNo = P3.TokenNo WHERE DATE(P1.InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@stocode`)) AS deduct11,
    CAST(0 AS SIGNED) AS deduct22,
    (SELECT CAST(IFNULL(SUM(NPay), 0) AS SIGNED) FROM R1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@stocode`) AND PaymentType = 'D') AS deduct33, CAST(0 AS SIGNED) AS deduct44,
    (SELECT CAST(IFNULL(SUM(NPay), 0) AS SIGNED) FROM R1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@stocode`)) + (SELECT CAST(IFNULL(SUM(P3.Amt), 0) AS SIGNED) FROM P3 JOIN P1 ON P1.TokenNo = P3.TokenNo WHERE DATE(P1.InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@stocode`)) AS gross11,
    CAST(0 AS SIGNED) AS gross22,
    (SELECT CAST(COUNT(*) AS SIGNED) FROM P1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@stocode`) AND Nature NOT IN ('C', 'U')) AS Voch, (SELECT CAST(COUNT(*) AS SIGNED) FROM P1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@stocode`) AND Nature = 'U') AS Vochi,
    (SELECT CAST(COUNT(*) AS SIGNED) FROM R1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@stocode`) AND Nature <> 'C') AS Chal, (SELECT CAST(COUNT(*) AS SIGNED) FROM R1 WHERE DATE(InputDate) = DATE(`@TransdateTr`) AND (`@stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@stocode`) AND Nature = 'C') AS Chali;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetSumCrOrAmt2;
DELIMITER //
CREATE PROCEDURE GetSumCrOrAmt2(IN `@dateTr` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- Cash and departmental challans, deposit challans, and the CR/OR and gross figures of the day's bills.
  SELECT CAST(IFNULL(SUM(R1.Nature <> 'C' AND R1.PaymentType <> 'D' AND LEFT(R1.DPCode, 1) <> '8'), 0) AS SIGNED) AS mcch,
    CAST(IFNULL(SUM(IF(R1.Nature <> 'C' AND R1.PaymentType <> 'D' AND LEFT(R1.DPCode, 1) <> '8', R1.NPay, 0)), 0) AS SIGNED) AS mcch1,
    CAST(IFNULL(SUM(R1.PaymentType = 'D'), 0) AS SIGNED) AS mdch,
    CAST(IFNULL(SUM(IF(R1.PaymentType = 'D', R1.NPay, 0)), 0) AS SIGNED) AS mdch1,
    CAST(IFNULL(SUM(LEFT(R1.DPCode, 1) = '8' AND R1.PaymentType <> 'D'), 0) AS SIGNED) AS mdepch,
    CAST(IFNULL(SUM(IF(LEFT(R1.DPCode, 1) = '8' AND R1.PaymentType <> 'D', R1.NPay, 0)), 0) AS SIGNED) AS mddepch,
    CAST(IFNULL(SUM(R1.Deduction), 0) AS SIGNED) AS mdedrefnd,
    (SELECT CAST(IFNULL(SUM(GPay), 0) AS SIGNED) FROM P1 WHERE PaymentType = 'D' AND DATE(InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@Stocode`)) AS mp1DeptGpay,
    CAST(IFNULL(SUM(R1.Nature = 'C'), 0) AS SIGNED) AS mp1NoChallans,
    (SELECT CAST(IFNULL(SUM(P4.Amt), 0) AS SIGNED) FROM P4 JOIN P1 ON P1.TokenNo = P4.TokenNo WHERE DATE(P1.InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`)) AS mp4BillsAmt,
    CAST(IFNULL(SUM(IF(R1.Nature = 'C', R1.NPay, 0)), 0) AS SIGNED) AS mp4ChallansAmt,
    CAST(0 AS SIGNED) AS mpcash3, CAST(0 AS SIGNED) AS mpcrb3, CAST(0 AS SIGNED) AS mpgross13, CAST(0 AS SIGNED) AS mpgross23,
    (SELECT CAST(IFNULL(SUM(GPay), 0) AS SIGNED) FROM P1 WHERE Nature = 'U' AND DATE(InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@Stocode`)) AS mpgrossu,
    (SELECT CAST(IFNULL(SUM(P4.Amt), 0) AS SIGNED) FROM P4 JOIN P1 ON P1.TokenNo = P4.TokenNo WHERE P4.Nature = 'O' AND DATE(P1.InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`)) AS mporamt,
    CAST(0 AS SIGNED) AS mptrans13, CAST(0 AS SIGNED) AS mptrans23
  FROM R1 WHERE DATE(R1.InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(R1.ChallanNo, 5, 4) = `@Stocode`);
END //
DELIMITER ;

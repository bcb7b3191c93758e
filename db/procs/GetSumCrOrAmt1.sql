DROP PROCEDURE IF EXISTS GetSumCrOrAmt1;
DELIMITER //
CREATE PROCEDURE GetSumCrOrAmt1(IN `@dateTr` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- Cash recovered from the day's bills (P4 nature C), by CR challans (R1 nature C), and other receipts of bills (P4 nature O).
  SELECT CAST(IFNULL(SUM(IF(P4.Nature = 'C', P4.Amt, 0)), 0) AS SIGNED) AS mCrAmt,
    (SELECT CAST(IFNULL(SUM(NPay), 0) AS SIGNED) FROM R1 WHERE Nature = 'C' AND DATE(InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@Stocode`)) AS mCrAmt2,
    CAST(0 AS SIGNED) AS mCrAmt1, CAST(0 AS SIGNED) AS mCrAmt1a, CAST(IFNULL(SUM(IF(P4.Nature = 'O', P4.Amt, 0)), 0) AS SIGNED) AS mporamt
  FROM P1 JOIN P4 ON P4.TokenNo = P1.TokenNo
  WHERE DATE(P1.InputDate) = DATE(`@dateTr`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`);
END //
DELIMITER ;

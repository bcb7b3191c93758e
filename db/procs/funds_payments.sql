DROP PROCEDURE IF EXISTS funds_payments;
DELIMITER //
CREATE PROCEDURE funds_payments(IN `@cdate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Fills the funds work table with the day's bills: their fund deductions (P3) in the columns of the fund heads (RefP3 order 1-15).
  DELETE FROM FundsWork;
  INSERT INTO FundsWork (SANO, MHCODE, lcode, name, gross, f1, f2, f3, f4, f5, f6, f7, f8, f9, f10, f11, f12, f13, f14, f15, f16, f17, f18, tot1, tot2, flag)
  SELECT IFNULL(P1.SubAccountNo, ''), LEFT(P1.DPCode, 4), P1.TokenNo, IFNULL(LEFT(d.DODESC, 20), ''), P1.GPay, CAST(IFNULL(SUM(IF(r.`Order` = 1, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 2, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 3, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 4, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 5, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 6, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 7, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 8, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 9, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 10, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 11, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 12, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 13, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 14, P3.Amt, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 15, P3.Amt, 0)), 0) AS SIGNED), 0, 0, 0,
    CAST(IFNULL(SUM(P3.Amt), 0) AS SIGNED), 0, 'P'
  FROM P1 JOIN P3 ON P3.TokenNo = P1.TokenNo LEFT JOIN RefP3 r ON r.DPCode = P3.DPCode LEFT JOIN DdoMas d ON d.DOCODE = P1.DOCode AND d.TOCode = `@TOCode`
  WHERE DATE(P1.InputDate) = DATE(`@cdate`) AND SUBSTRING(P1.TokenNo, 5, 4) = `@TOCode`
  GROUP BY P1.TokenNo;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS funds_receipts;
DELIMITER //
CREATE PROCEDURE funds_receipts(IN `@cdate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Adds the day's challans paid into a fund head (R2 on a RefP3 DP code).
  INSERT INTO FundsWork (SANO, MHCODE, lcode, name, gross, f1, f2, f3, f4, f5, f6, f7, f8, f9, f10, f11, f12, f13, f14, f15, f16, f17, f18, tot1, tot2, flag)
  SELECT IFNULL(R1.SubAccountNo, ''), LEFT(R2.DPCode, 4), R1.ChallanNo, IFNULL(LEFT(R1.Remitter, 20), ''), R1.GPay, CAST(IFNULL(SUM(IF(r.`Order` = 1, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 2, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 3, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 4, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 5, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 6, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 7, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 8, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 9, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 10, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 11, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 12, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 13, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 14, R2.Amount, 0)), 0) AS SIGNED), CAST(IFNULL(SUM(IF(r.`Order` = 15, R2.Amount, 0)), 0) AS SIGNED), 0, 0, 0,
    CAST(IFNULL(SUM(R2.Amount), 0) AS SIGNED), 0, 'R'
  FROM R1 JOIN R2 ON R2.ChallanNo = R1.ChallanNo JOIN RefP3 r ON r.DPCode = R2.DPCode
  WHERE DATE(R1.InputDate) = DATE(`@cdate`) AND SUBSTRING(R1.ChallanNo, 5, 4) = `@TOCode`
  GROUP BY R1.ChallanNo;
END //
DELIMITER ;

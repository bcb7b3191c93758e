DROP PROCEDURE IF EXISTS sp_funds_summiscfundsnew;
DELIMITER //
CREATE PROCEDURE sp_funds_summiscfundsnew(IN `@MHCODE` VARCHAR(4), IN `@sano` VARCHAR(3))
BEGIN
  -- The other deductions of a head's bills, by DP code.
  SELECT '', CAST(SUM(P3.Amt) AS SIGNED), P3.DPCode FROM FundsWork w JOIN P3 ON P3.TokenNo = w.lcode LEFT JOIN RefP3 r ON r.DPCode = P3.DPCode AND r.`Order` BETWEEN 1 AND 15
  WHERE w.MHCODE = `@MHCODE` AND w.SANO = `@sano` AND r.Code IS NULL GROUP BY P3.DPCode;
END //
DELIMITER ;

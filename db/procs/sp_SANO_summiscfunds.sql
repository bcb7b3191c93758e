DROP PROCEDURE IF EXISTS sp_SANO_summiscfunds;
DELIMITER //
CREATE PROCEDURE sp_SANO_summiscfunds(IN `@SANO` VARCHAR(3), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The other deductions of a sub-account's bills (all when blank), by DP code.
  SELECT P3.DPCode, CAST(SUM(P3.Amt) AS SIGNED), P3.DPCode FROM FundsWork w JOIN P3 ON P3.TokenNo = w.lcode LEFT JOIN RefP3 r ON r.DPCode = P3.DPCode AND r.`Order` BETWEEN 1 AND 15
  WHERE (`@SANO` = '' OR w.SANO = `@SANO`) AND r.Code IS NULL GROUP BY P3.DPCode;
END //
DELIMITER ;

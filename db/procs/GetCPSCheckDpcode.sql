DROP PROCEDURE IF EXISTS GetCPSCheckDpcode;
DELIMITER //
CREATE PROCEDURE GetCPSCheckDpcode(IN `@TokenNo` BIGINT)
BEGIN
  -- the CPS (8342) deduction keyed for the bill, when there is one: the pay arrear to be shared among subscribers
  SELECT CAST(SUM(Amt) AS SIGNED) AS Amount FROM P3 WHERE TokenNo = `@TokenNo` AND DPCode LIKE '8342%' HAVING COUNT(*) > 0;
END //
DELIMITER ;

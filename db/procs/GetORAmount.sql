DROP PROCEDURE IF EXISTS GetORAmount;
DELIMITER //
CREATE PROCEDURE GetORAmount(IN `@tokenno` BIGINT)
BEGIN
  -- The voucher's other recoveries (P4 code 773).
  SELECT CAST(IFNULL(SUM(Amt), 0) AS SIGNED) FROM P4 WHERE TokenNo = `@tokenno` AND SUBSTRING(DPCode, 12, 3) = '773';
END //
DELIMITER ;

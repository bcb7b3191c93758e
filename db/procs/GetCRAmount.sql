DROP PROCEDURE IF EXISTS GetCRAmount;
DELIMITER //
CREATE PROCEDURE GetCRAmount(IN `@tokenno` BIGINT)
BEGIN
  -- The voucher's cash recoveries (P4 code 772).
  SELECT CAST(IFNULL(SUM(Amt), 0) AS SIGNED) FROM P4 WHERE TokenNo = `@tokenno` AND SUBSTRING(DPCode, 12, 3) = '772';
END //
DELIMITER ;

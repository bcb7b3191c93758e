DROP PROCEDURE IF EXISTS GetFAAmount;
DELIMITER //
CREATE PROCEDURE GetFAAmount(IN `@tokenno` BIGINT)
BEGIN
  -- The voucher's festival advance recoveries (P4 code 492).
  SELECT CAST(IFNULL(SUM(Amt), 0) AS SIGNED) FROM P4 WHERE TokenNo = `@tokenno` AND SUBSTRING(DPCode, 12, 3) = '492';
END //
DELIMITER ;

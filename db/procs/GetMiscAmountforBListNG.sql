DROP PROCEDURE IF EXISTS GetMiscAmountforBListNG;
DELIMITER //
CREATE PROCEDURE GetMiscAmountforBListNG(IN `@tokenno` BIGINT)
BEGIN
  -- The voucher's other deductions (P3).
  SELECT CAST(IFNULL(SUM(Amt), 0) AS SIGNED) FROM P3 WHERE TokenNo = `@tokenno` AND LEFT(DPCode, 4) NOT IN ('8009', '8011', '8658');
END //
DELIMITER ;

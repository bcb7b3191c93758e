DROP PROCEDURE IF EXISTS GetFBFAmountforBListNG;
DELIMITER //
CREATE PROCEDURE GetFBFAmountforBListNG(IN `@tokenno` BIGINT)
BEGIN
  -- The voucher's family benefit fund / insurance (8011) deductions (P3).
  SELECT CAST(IFNULL(SUM(Amt), 0) AS SIGNED) FROM P3 WHERE TokenNo = `@tokenno` AND LEFT(DPCode, 4) = '8011';
END //
DELIMITER ;

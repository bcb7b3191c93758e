DROP PROCEDURE IF EXISTS GetITAmountforBListNG;
DELIMITER //
CREATE PROCEDURE GetITAmountforBListNG(IN `@tokenno` BIGINT)
BEGIN
  -- The voucher's income tax (8658) deductions (P3).
  SELECT CAST(IFNULL(SUM(Amt), 0) AS SIGNED) FROM P3 WHERE TokenNo = `@tokenno` AND LEFT(DPCode, 4) = '8658';
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetDataforBList27b_2;
DELIMITER //
CREATE PROCEDURE GetDataforBList27b_2(IN `@tokenno` BIGINT)
BEGIN
  -- The voucher's deductions (P3) with their RefP3 order and subject.
  SELECT (SELECT MIN(r.`Order`) FROM RefP3 r WHERE LEFT(r.DPCode, 11) = LEFT(d.DPCode, 11)) AS order1,
    IFNULL((SELECT MIN(r.Subject) FROM RefP3 r WHERE LEFT(r.DPCode, 11) = LEFT(d.DPCode, 11)), d.DPCode) AS subject, d.Amt AS amt
  FROM P3 d WHERE d.TokenNo = `@tokenno` ORDER BY d.OrderNo;
END //
DELIMITER ;

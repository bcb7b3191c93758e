DROP PROCEDURE IF EXISTS GetAll23P3DeductRecord;
DELIMITER //
CREATE PROCEDURE GetAll23P3DeductRecord(IN `@Lcno` VARCHAR(15))
BEGIN
  -- One voucher's P3 deductions; ordr (the major head) keeps one report column per head.
  SELECT d.DPCode AS dpcode, CAST(d.MHCode AS SIGNED) AS ordr, IFNULL(m.Descr1, d.DPCode) AS subject, d.Amt AS amt
  FROM P3 d LEFT JOIN BudMini m ON m.MH_SM_MI = LEFT(d.DPCode, 9) WHERE d.TokenNo = `@Lcno` ORDER BY d.OrderNo;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS Get23P4deductRecord;
DELIMITER //
CREATE PROCEDURE Get23P4deductRecord(IN `@Lcno` VARCHAR(15))
BEGIN
  -- CR/FA/OR deductions (P4) of one voucher.
  SELECT DPCode AS dpcode, Amt AS amt FROM P4 WHERE TokenNo = `@Lcno` ORDER BY OrderNo;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS InsertPaymentBillRecord2AMTable;
DELIMITER //
CREATE PROCEDURE InsertPaymentBillRecord2AMTable(IN `@AMDate` DATETIME, IN `@TokenNo` BIGINT, IN `@AMDestSign` CHAR(1))
BEGIN
  REPLACE INTO AMBillRecords (Kind, BillNo, AMDate, AMDestSign, Nature, DOCode, DPCode, GPay, Deduction, NPay, CopiedOn)
  SELECT 'P', TokenNo, DATE(`@AMDate`), `@AMDestSign`, Nature, DOCode, DPCode, GPay, Deduction, NPay, NOW() FROM P1 WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;

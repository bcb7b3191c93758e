DROP PROCEDURE IF EXISTS InsertReceiptBillRecord2AMTable;
DELIMITER //
CREATE PROCEDURE InsertReceiptBillRecord2AMTable(IN `@AMDate` DATETIME, IN `@ChallanNo` BIGINT, IN `@AMDestSign` CHAR(1))
BEGIN
  REPLACE INTO AMBillRecords (Kind, BillNo, AMDate, AMDestSign, Nature, DOCode, DPCode, GPay, Deduction, NPay, CopiedOn)
  SELECT 'R', ChallanNo, DATE(`@AMDate`), `@AMDestSign`, Nature, DOCode, DPCode, GPay, Deduction, NPay, NOW() FROM R1 WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;

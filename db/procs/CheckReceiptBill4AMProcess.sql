DROP PROCEDURE IF EXISTS CheckReceiptBill4AMProcess;
DELIMITER //
CREATE PROCEDURE CheckReceiptBill4AMProcess(IN `@AMDate` DATETIME, IN `@ChallanNo` BIGINT)
BEGIN
  SELECT CAST(COUNT(*) AS SIGNED) FROM R1 r WHERE r.ChallanNo = `@ChallanNo`
    AND NOT EXISTS (SELECT 1 FROM AMBillRecords a WHERE a.Kind = 'R' AND a.BillNo = r.ChallanNo AND a.AMDate = DATE(`@AMDate`));
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS CheckPaymentBill4AMProcess;
DELIMITER //
CREATE PROCEDURE CheckPaymentBill4AMProcess(IN `@AMDate` DATETIME, IN `@TokenNo` BIGINT)
BEGIN
  -- 1: the keyed bill may be copied to the AM records of that date (none there yet)
  SELECT CAST(COUNT(*) AS SIGNED) FROM P1 p WHERE p.TokenNo = `@TokenNo`
    AND NOT EXISTS (SELECT 1 FROM AMBillRecords a WHERE a.Kind = 'P' AND a.BillNo = p.TokenNo AND a.AMDate = DATE(`@AMDate`));
END //
DELIMITER ;

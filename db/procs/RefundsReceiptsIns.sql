DROP PROCEDURE IF EXISTS RefundsReceiptsIns;
DELIMITER //
CREATE PROCEDURE RefundsReceiptsIns(IN `@xmlData4R1R2` LONGTEXT, IN `@xmlData4R3` LONGTEXT)
BEGIN
  -- a receipt challan: the root's attributes make its R1 row, the break-up rows its R2 rows, the stamp rows its R3 rows
  DECLARE x LONGTEXT DEFAULT `@xmlData4R1R2`;
  DECLARE c BIGINT DEFAULT CAST(ExtractValue(x, '/root/@challanNo') AS SIGNED);
  INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, SANo,
    SRCode, DepositNo, VehicleNo, `date`, InputBy, CounterUserID, InputDate, AMDate, AMSign)
  VALUES (c, SUBSTRING(c, 5, 4), ExtractValue(x, '/root/@billNature'), LEFT(ExtractValue(x, '/root/@paymentType'), 1),
    LEFT(ExtractValue(x, '/root/@dotype'), 1), ExtractValue(x, '/root/@docode'), ExtractValue(x, '/root/@dpcode'),
    ExtractValue(x, '/root/@grosspay'), ExtractValue(x, '/root/@netpay'), ExtractValue(x, '/root/@deduction'),
    ExtractValue(x, '/root/@noc'), ExtractValue(x, '/root/@remitter'), ExtractValue(x, '/root/@sano'),
    ExtractValue(x, '/root/@srcode'), ExtractValue(x, '/root/@cvno'), ExtractValue(x, '/root/@mvno'),
    STR_TO_DATE(ExtractValue(x, '/root/@billPassedDate'), '%d/%m/%Y'), ExtractValue(x, '/root/@inputby'),
    ExtractValue(x, '/root/@CounterUserID'), NOW(), ExtractValue(x, '/root/@AMDate'), ExtractValue(x, '/root/@AMSign'));
  CALL ChallanNoTaken(c);
  CALL RefundsReceiptsRows(c, x, `@xmlData4R3`);
END //
DELIMITER ;

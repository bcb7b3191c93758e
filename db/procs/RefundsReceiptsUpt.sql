DROP PROCEDURE IF EXISTS RefundsReceiptsUpt;
DELIMITER //
CREATE PROCEDURE RefundsReceiptsUpt(IN `@xmlData4R1R2` LONGTEXT, IN `@xmlData4R3` LONGTEXT)
BEGIN
  -- a receipt challan changed: its R1 row from the root's attributes, its R2 and R3 rows replaced
  DECLARE x LONGTEXT DEFAULT `@xmlData4R1R2`;
  DECLARE c BIGINT DEFAULT CAST(ExtractValue(x, '/root/@challanNo') AS SIGNED);
  UPDATE R1 SET PaymentType = LEFT(ExtractValue(x, '/root/@paymentType'), 1), DOType = LEFT(ExtractValue(x, '/root/@dotype'), 1),
    DOCode = ExtractValue(x, '/root/@docode'), DPCode = ExtractValue(x, '/root/@dpcode'),
    GPay = ExtractValue(x, '/root/@grosspay'), NPay = ExtractValue(x, '/root/@netpay'), Deduction = ExtractValue(x, '/root/@deduction'),
    NOC = ExtractValue(x, '/root/@noc'), Remitter = ExtractValue(x, '/root/@remitter'), SANo = ExtractValue(x, '/root/@sano'),
    SRCode = ExtractValue(x, '/root/@srcode'), DepositNo = ExtractValue(x, '/root/@cvno'), VehicleNo = ExtractValue(x, '/root/@mvno'),
    `date` = IFNULL(STR_TO_DATE(ExtractValue(x, '/root/@billPassedDate'), '%d/%m/%Y'), `date`),
    InputBy = ExtractValue(x, '/root/@inputby'), AMDate = ExtractValue(x, '/root/@AMDate'), AMSign = ExtractValue(x, '/root/@AMSign')
  WHERE ChallanNo = c;
  DELETE FROM R2 WHERE ChallanNo = c;
  DELETE FROM R3 WHERE ChallanNo = c;
  CALL RefundsReceiptsRows(c, x, `@xmlData4R3`);
END //
DELIMITER ;

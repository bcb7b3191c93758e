DROP PROCEDURE IF EXISTS AMRefundsReceiptsIns;
DELIMITER //
CREATE PROCEDURE AMRefundsReceiptsIns(IN `@xmlData4R1R2` LONGTEXT, IN `@xmlData4R3` LONGTEXT, IN `@TOCode` VARCHAR(4))
BEGIN
  -- an AM receipt challan: its R1 row (with AM date and sign), its break-up rows (R2) and stamp rows (R3); its number is
  -- the office's last AM challan number now
  DECLARE x LONGTEXT DEFAULT `@xmlData4R1R2`;
  DECLARE c BIGINT DEFAULT CAST(ExtractValue(x, '/root/@challanNo') AS SIGNED);
  INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DPCode, GPay, NPay, Deduction, NOC, SANo, SRCode, `date`, InputBy,
    InputDate, AMDate, AMSign)
  VALUES (c, SUBSTRING(c, 5, 4), ExtractValue(x, '/root/@billNature'), LEFT(ExtractValue(x, '/root/@paymentType'), 1),
    LEFT(ExtractValue(x, '/root/@dotype'), 1), ExtractValue(x, '/root/@dpcode'), ExtractValue(x, '/root/@grosspay'),
    ExtractValue(x, '/root/@netpay'), ExtractValue(x, '/root/@deduction'), ExtractValue(x, '/root/@noc'), ExtractValue(x, '/root/@sano'),
    ExtractValue(x, '/root/@srcode'), STR_TO_DATE(ExtractValue(x, '/root/@billPassedDate'), '%d/%m/%Y'), ExtractValue(x, '/root/@inputby'),
    NOW(), ExtractValue(x, '/root/@AMDate'), ExtractValue(x, '/root/@AMSign'));
  UPDATE Challan_Details SET LastAMChallanNo = GREATEST(IFNULL(LastAMChallanNo, 0), c MOD 1000000) WHERE STOCode = SUBSTRING(c, 5, 4);
  CALL RefundsReceiptsRows(c, x, `@xmlData4R3`);
END //
DELIMITER ;

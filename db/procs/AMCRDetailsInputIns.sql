DROP PROCEDURE IF EXISTS AMCRDetailsInputIns;
DELIMITER //
CREATE PROCEDURE AMCRDetailsInputIns(IN `@xmlData4R1R4` LONGTEXT, IN `@TOCode` VARCHAR(4))
BEGIN
  -- an AM CR challan: its R1 row (with AM date and sign) from the root's attributes, its R4 rows from the break-up rows
  DECLARE x LONGTEXT DEFAULT `@xmlData4R1R4`;
  DECLARE c BIGINT DEFAULT CAST(ExtractValue(x, '/root/@challanNo') AS SIGNED);
  INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, `date`, InputBy, InputDate, AMDate, AMSign)
  VALUES (c, SUBSTRING(c, 5, 4), ExtractValue(x, '/root/@billNature'), LEFT(ExtractValue(x, '/root/@paymentType'), 1),
    LEFT(ExtractValue(x, '/root/@dotype'), 1), ExtractValue(x, '/root/@docode'), ExtractValue(x, '/root/@dpcode'),
    ExtractValue(x, '/root/@grosspay'), ExtractValue(x, '/root/@npay'), 0, ExtractValue(x, '/root/@noc'),
    STR_TO_DATE(ExtractValue(x, '/root/@billPassedDate'), '%d/%m/%Y'), ExtractValue(x, '/root/@inputby'), NOW(),
    ExtractValue(x, '/root/@AMDate'), ExtractValue(x, '/root/@AMSign'));
  UPDATE Challan_Details SET LastAMChallanNo = GREATEST(IFNULL(LastAMChallanNo, 0), c MOD 1000000) WHERE STOCode = SUBSTRING(c, 5, 4);
  CALL CRDetailsRows(c, x);
END //
DELIMITER ;

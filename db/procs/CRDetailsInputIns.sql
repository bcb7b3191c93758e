DROP PROCEDURE IF EXISTS CRDetailsInputIns;
DELIMITER //
CREATE PROCEDURE CRDetailsInputIns(IN `@xmlData4R1R4` LONGTEXT)
BEGIN
  -- a CR challan: the root's attributes make its R1 row, the break-up rows (NewDataSet) its R4 rows
  DECLARE x LONGTEXT DEFAULT `@xmlData4R1R4`;
  DECLARE c BIGINT DEFAULT CAST(ExtractValue(x, '/root/@challanNo') AS SIGNED);
  INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter,
    `date`, InputBy, CounterUserID, InputDate, AMDate, AMSign)
  VALUES (c, SUBSTRING(c, 5, 4), ExtractValue(x, '/root/@billNature'), LEFT(ExtractValue(x, '/root/@paymentType'), 1),
    LEFT(ExtractValue(x, '/root/@dotype'), 1), ExtractValue(x, '/root/@docode'), ExtractValue(x, '/root/@dpcode'),
    ExtractValue(x, '/root/@grosspay'), ExtractValue(x, '/root/@npay'), 0, ExtractValue(x, '/root/@noc'),
    ExtractValue(x, '/root/@remitter'), STR_TO_DATE(ExtractValue(x, '/root/@billPassedDate'), '%d/%m/%Y'),
    ExtractValue(x, '/root/@inputby'), ExtractValue(x, '/root/@CounterUserID'), NOW(),
    ExtractValue(x, '/root/@AMDate'), ExtractValue(x, '/root/@AMSign'));
  CALL ChallanNoTaken(c);
  CALL CRDetailsRows(c, x);
END //
DELIMITER ;

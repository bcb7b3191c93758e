DROP PROCEDURE IF EXISTS CRDetailsInputUpt;
DELIMITER //
CREATE PROCEDURE CRDetailsInputUpt(IN `@xmlData4R1R4` LONGTEXT)
BEGIN
  -- a CR challan changed: its R1 row from the root's attributes, its R4 rows replaced by the break-up rows
  DECLARE x LONGTEXT DEFAULT `@xmlData4R1R4`;
  DECLARE c BIGINT DEFAULT CAST(ExtractValue(x, '/root/@challanNo') AS SIGNED);
  UPDATE R1 SET PaymentType = LEFT(ExtractValue(x, '/root/@paymentType'), 1), DOType = LEFT(ExtractValue(x, '/root/@dotype'), 1),
    DOCode = ExtractValue(x, '/root/@docode'), DPCode = ExtractValue(x, '/root/@dpcode'),
    GPay = ExtractValue(x, '/root/@grosspay'), NPay = ExtractValue(x, '/root/@npay'), NOC = ExtractValue(x, '/root/@noc'),
    Remitter = ExtractValue(x, '/root/@remitter'),
    `date` = IFNULL(STR_TO_DATE(ExtractValue(x, '/root/@billPassedDate'), '%d/%m/%Y'), `date`),
    InputBy = ExtractValue(x, '/root/@inputby'), AMDate = ExtractValue(x, '/root/@AMDate'), AMSign = ExtractValue(x, '/root/@AMSign')
  WHERE ChallanNo = c;
  DELETE FROM R4 WHERE ChallanNo = c;
  CALL CRDetailsRows(c, x);
END //
DELIMITER ;

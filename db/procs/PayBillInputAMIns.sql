DROP PROCEDURE IF EXISTS PayBillInputAMIns;
DELIMITER //
CREATE PROCEDURE PayBillInputAMIns(IN `@xmlData4P3` LONGTEXT, IN `@xmlData4P4` LONGTEXT, IN `@xmlData4P1P2` LONGTEXT, IN `@TOCode` VARCHAR(4))
BEGIN
  -- An AM token: keyed as a bill (P1-P4), then its AM date (MM/dd/yyyy, also the accounts date), sign, bill type and SR/SA no.
  DECLARE x LONGTEXT DEFAULT `@xmlData4P1P2`;
  CALL PayBillInputIns(x, `@xmlData4P3`, `@xmlData4P4`);
  UPDATE P1 SET SRSANo = NULLIF(ExtractValue(x, '/root/@srsa'), ''), `date` = STR_TO_DATE(AMDate, '%m/%d/%Y'), BillType = ExtractValue(x, '/root/@BillType')
  WHERE TokenNo = CAST(ExtractValue(x, '/root/@tokenno') AS SIGNED);
END //
DELIMITER ;

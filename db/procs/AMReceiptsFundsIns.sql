DROP PROCEDURE IF EXISTS AMReceiptsFundsIns;
DELIMITER //
CREATE PROCEDURE AMReceiptsFundsIns(IN `@Type` VARCHAR(1), IN `@DoType` VARCHAR(1), IN `@Name` VARCHAR(40), IN `@DPCode` VARCHAR(15),
  IN `@SaNo` VARCHAR(3), IN `@SRCode` VARCHAR(15), IN `@Remarks` VARCHAR(50), IN `@Amount` BIGINT, IN `@PAY_NATURE` VARCHAR(1),
  IN `@ReceiptDate` VARCHAR(10), IN `@UserID` VARCHAR(6), IN `@FundsCode` VARCHAR(2), IN `@TOCode` VARCHAR(4), IN `@AMSign` VARCHAR(1))
BEGIN
  -- an AM funds challan under the office's next AM challan number (GetNextAMChallanNo): header (R1, AM date = the
  -- transaction date MM/dd/yyyy), its one head (R2), its sub-account (Rn) and the number taken (4 rows)
  DECLARE c BIGINT;
  SET c = (SELECT CAST(CONCAT(ChallanYear, STOCode, LPAD(IFNULL(LastAMChallanNo, 0) + 1, 6, '0')) AS SIGNED) FROM Challan_Details WHERE STOCode = `@TOCode`);
  INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DPCode, GPay, NPay, Deduction, NOC, Remitter, SANo, SRCode, FundsCode,
    Remarks, `date`, InputBy, InputDate, AMDate, AMSign)
  VALUES (c, `@TOCode`, `@PAY_NATURE`, `@Type`, `@DoType`, LEFT(`@DPCode`, 4), `@Amount`, `@Amount`, 0, 1, `@Name`, `@SaNo`, `@SRCode`,
    `@FundsCode`, `@Remarks`, STR_TO_DATE(`@ReceiptDate`, '%m/%d/%Y'), `@UserID`, NOW(), `@ReceiptDate`, `@AMSign`);
  INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES (c, 1, `@DPCode`, `@Amount`, `@Remarks`);
  INSERT INTO Rn (ChallanNo, SANo, SRCode, Amount) VALUES (c, `@SaNo`, `@SRCode`, `@Amount`);
  UPDATE Challan_Details SET LastAMChallanNo = c MOD 1000000 WHERE STOCode = `@TOCode`;
END //
DELIMITER ;

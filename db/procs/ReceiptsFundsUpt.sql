DROP PROCEDURE IF EXISTS ReceiptsFundsUpt;
DELIMITER //
CREATE PROCEDURE ReceiptsFundsUpt(IN `@ChallanNo` BIGINT, IN `@Type` VARCHAR(1), IN `@Name` VARCHAR(40), IN `@DPCode` VARCHAR(15),
  IN `@SaNo` VARCHAR(3), IN `@SRCode` VARCHAR(15), IN `@Remarks` VARCHAR(50), IN `@Amount` BIGINT, IN `@PAY_NATURE` VARCHAR(1),
  IN `@ReceiptDate` VARCHAR(10), IN `@UserID` VARCHAR(6), IN `@DoType` VARCHAR(1), IN `@FundsCode` VARCHAR(2), IN `@AMDate` VARCHAR(10),
  IN `@AMSign` VARCHAR(1), IN `@Docode` VARCHAR(5))
BEGIN
  -- a funds/other receipts challan changed: header, head and sub-account (3 rows)
  UPDATE R1 SET PaymentType = `@Type`, DOType = `@DoType`, DOCode = `@Docode`, DPCode = LEFT(`@DPCode`, 4), GPay = `@Amount`,
    NPay = `@Amount`, Remitter = `@Name`, SANo = `@SaNo`, SRCode = `@SRCode`, FundsCode = `@FundsCode`, Remarks = `@Remarks`,
    `date` = IFNULL(STR_TO_DATE(`@ReceiptDate`, '%d/%m/%Y'), `date`), InputBy = `@UserID`, AMDate = `@AMDate`, AMSign = `@AMSign`
  WHERE ChallanNo = `@ChallanNo`;
  UPDATE R2 SET DPCode = `@DPCode`, Amount = `@Amount`, Remarks = `@Remarks` WHERE ChallanNo = `@ChallanNo` AND SlNo = 1;
  UPDATE Rn SET SANo = `@SaNo`, SRCode = `@SRCode`, Amount = `@Amount` WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS AMReceiptsFundsUpt;
DELIMITER //
CREATE PROCEDURE AMReceiptsFundsUpt(IN `@ChallanNo` BIGINT, IN `@Type` VARCHAR(1), IN `@Name` VARCHAR(40), IN `@DPCode` VARCHAR(15),
  IN `@SaNo` VARCHAR(3), IN `@SRCode` VARCHAR(15), IN `@Remarks` VARCHAR(50), IN `@Amount` BIGINT, IN `@PAY_NATURE` VARCHAR(1),
  IN `@ReceiptDate` VARCHAR(10), IN `@UserID` VARCHAR(6), IN `@DoType` VARCHAR(1), IN `@FundsCode` VARCHAR(2), IN `@AMDate` VARCHAR(10),
  IN `@AMSign` VARCHAR(1))
BEGIN
  -- the AM funds challan's header, head and sub-account as changed (AM date and sign kept when none is given)
  UPDATE R1 SET Nature = `@PAY_NATURE`, PaymentType = `@Type`, DOType = `@DoType`, DPCode = LEFT(`@DPCode`, 4), GPay = `@Amount`,
    NPay = `@Amount`, Remitter = `@Name`, SANo = `@SaNo`, SRCode = `@SRCode`, FundsCode = `@FundsCode`, Remarks = `@Remarks`,
    `date` = STR_TO_DATE(`@ReceiptDate`, '%m/%d/%Y'), InputBy = `@UserID`, AMDate = IFNULL(NULLIF(`@AMDate`, ''), AMDate),
    AMSign = IFNULL(NULLIF(`@AMSign`, ''), AMSign)
  WHERE ChallanNo = `@ChallanNo`;
  UPDATE R2 SET DPCode = `@DPCode`, Amount = `@Amount`, Remarks = `@Remarks` WHERE ChallanNo = `@ChallanNo`;
  UPDATE Rn SET SANo = `@SaNo`, SRCode = `@SRCode`, Amount = `@Amount` WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;

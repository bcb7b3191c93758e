DROP PROCEDURE IF EXISTS DepositRefundUpt;
DELIMITER //
CREATE PROCEDURE DepositRefundUpt(IN `@TokenNo` BIGINT, IN `@DepositNo` BIGINT, IN `@RefundOrderNo` VARCHAR(30), IN `@PaymentDate` VARCHAR(10), IN `@RefAuth` VARCHAR(5),
  IN `@DateOfRefund` VARCHAR(10), IN `@ToWhom` VARCHAR(30), IN `@DOCode` VARCHAR(5), IN `@DPCode` VARCHAR(15), IN `@RefundAmt` BIGINT,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  UPDATE DepositRefundBr SET DepositNo = `@DepositNo`, RefundOrderNo = `@RefundOrderNo`, PaymentDate = `@PaymentDate`, RefAuth = `@RefAuth`,
    DateOfRefund = `@DateOfRefund`, ToWhom = `@ToWhom`, DOCode = `@DOCode`, DPCode = `@DPCode`, RefundAmt = `@RefundAmt`, UserTypeId = `@UserTypeId`,
    UserID = `@UserID` WHERE TokenNo = `@TokenNo`;
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

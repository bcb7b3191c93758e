DROP PROCEDURE IF EXISTS DepositRefundIns;
DELIMITER //
CREATE PROCEDURE DepositRefundIns(IN `@TokenNo` BIGINT, IN `@DepositNo` BIGINT, IN `@RefundOrderNo` VARCHAR(30), IN `@PaymentDate` VARCHAR(10), IN `@RefAuth` VARCHAR(5),
  IN `@DateOfRefund` VARCHAR(10), IN `@ToWhom` VARCHAR(30), IN `@DOCode` VARCHAR(5), IN `@DPCode` VARCHAR(15), IN `@RefundAmt` BIGINT,
  IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED, IN `@UserID` VARCHAR(10))
BEGIN
  INSERT INTO DepositRefundBr (TokenNo, DepositNo, RefundOrderNo, PaymentDate, RefAuth, DateOfRefund, ToWhom, DOCode, DPCode, RefundAmt, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@DepositNo`, `@RefundOrderNo`, `@PaymentDate`, `@RefAuth`, `@DateOfRefund`, `@ToWhom`, `@DOCode`, `@DPCode`, `@RefundAmt`, `@UserTypeId`, `@UserID`);
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;

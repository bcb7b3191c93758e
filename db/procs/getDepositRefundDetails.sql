DROP PROCEDURE IF EXISTS getDepositRefundDetails;
DELIMITER //
CREATE PROCEDURE getDepositRefundDetails(IN `@DepositNo` BIGINT, IN `@TokenNo` BIGINT)
BEGIN
  -- Refunds of the deposit paid by other tokens.
  SELECT TokenNo, RefundOrderNo, RefundAmt FROM DepositRefundBr WHERE DepositNo = `@DepositNo` AND TokenNo <> `@TokenNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS DepositRefundGetDet;
DELIMITER //
CREATE PROCEDURE DepositRefundGetDet(IN `@TokenNo` BIGINT)
BEGIN
  -- The deposit and the refund the token pays.
  SELECT d.DepositNo, d.RemittersName, d.Deposit_Type, DATE_FORMAT(d.DepositDate, '%d/%m/%Y') AS DepositDate, d.DepositAmount, d.BankChallanNumber,
    d.DPCode, d.RefAuthority, r.RefundOrderNo, r.PaymentDate, r.RefAuth, r.DateOfRefund, r.ToWhom, r.DOCode, r.DPCode AS RefundDPCode, r.RefundAmt,
    r.TokenNo, d.DepositPlace
  FROM DepositRefundBr r JOIN DepositMaster d ON d.DepositNo = r.DepositNo WHERE r.TokenNo = `@TokenNo`;
END //
DELIMITER ;

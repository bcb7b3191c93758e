DROP PROCEDURE IF EXISTS ReceiptsFundsGet;
DELIMITER //
CREATE PROCEDURE ReceiptsFundsGet(IN `@ChallanNo` BIGINT)
BEGIN
  SELECT r.ChallanNo, r.PaymentType, r.Remitter, r2.DPCode, r.SANo, r.SRCode, r.Remarks, r.NPay, r.DOType, r.FundsCode,
    DATE_FORMAT(r.`date`, '%d/%m/%Y') AS TransDate, r.DOCode
  FROM R1 r LEFT JOIN R2 r2 ON r2.ChallanNo = r.ChallanNo AND r2.SlNo = 1
  WHERE r.ChallanNo = `@ChallanNo`;
END //
DELIMITER ;

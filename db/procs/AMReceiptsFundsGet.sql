DROP PROCEDURE IF EXISTS AMReceiptsFundsGet;
DELIMITER //
CREATE PROCEDURE AMReceiptsFundsGet(IN `@ChallanNo` BIGINT)
BEGIN
  SELECT r.ChallanNo, r.PaymentType AS Subtype, r.Remitter, d.DPCode, r.SANo AS sano, r.SRCode, r.Remarks, r.GPay AS Amt,
    DATE_FORMAT(r.`date`, '%d/%m/%Y') AS Transdate, r.AMSign, r.DOType AS DoType, r.FundsCode
  FROM R1 r JOIN R2 d ON d.ChallanNo = r.ChallanNo AND d.SlNo = 1
  WHERE r.ChallanNo = `@ChallanNo` AND r.Nature = 'F' AND IFNULL(r.AMSign, '') <> '';
END //
DELIMITER ;

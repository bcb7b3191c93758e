DROP PROCEDURE IF EXISTS AMRefundsReceiptsGet;
DELIMITER //
CREATE PROCEDURE AMRefundsReceiptsGet(IN `@ChallanNo` BIGINT)
BEGIN
  SELECT Nature AS nature, PaymentType AS Type, DOCode AS Docode, DOType AS DoType, DPCode, GPay AS Amt, AMSign, SANo AS sano,
    SRCode AS Srcode, DPCode AS DPSub, DATE_FORMAT(`date`, '%d/%m/%Y') AS Transdate
  FROM R1 WHERE ChallanNo = `@ChallanNo` AND IFNULL(AMSign, '') <> '';
END //
DELIMITER ;

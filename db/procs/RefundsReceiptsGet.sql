DROP PROCEDURE IF EXISTS RefundsReceiptsGet;
DELIMITER //
CREATE PROCEDURE RefundsReceiptsGet(IN `@ChallanNo` BIGINT)
BEGIN
  SELECT ChallanNo, PaymentType, Remitter, DOCode, DOType, DPCode, NPay, DepositNo, SANo, SRCode, VehicleNo, Nature,
    DATE_FORMAT(`date`, '%d/%m/%Y') AS TransDate
  FROM R1 WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;

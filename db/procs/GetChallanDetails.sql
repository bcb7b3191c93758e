DROP PROCEDURE IF EXISTS GetChallanDetails;
DELIMITER //
CREATE PROCEDURE GetChallanDetails(IN `@ChallanNo` BIGINT)
BEGIN
  -- a challan's header: payment type, remitter, DO, DO type, MH, amount, date of transaction (dd/mm/yyyy)
  SELECT ChallanNo, PaymentType, Remitter, DOCode, DOType, DPCode, GPay, DATE_FORMAT(`date`, '%d/%m/%Y') AS TransDate
  FROM R1 WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;

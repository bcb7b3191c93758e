DROP PROCEDURE IF EXISTS GetChallanDetailsforBankRealization;
DELIMITER //
CREATE PROCEDURE GetChallanDetailsforBankRealization(IN `@ChallanNo` VARCHAR(20))
BEGIN
  -- a cheque or DD challan the bank has taken in and not yet realized
  SELECT ChallanNo, DOCode, Remitter, DPCode, NPay AS Amount, DATE_FORMAT(ChallanDate, '%d/%m/%Y') AS BankDate,
    IFNULL(Remarks, '') AS Remarks, PaymentMode
  FROM R1 WHERE ChallanNo = `@ChallanNo` AND PaymentMode IN ('1', '2') AND RealizationDate IS NULL;
END //
DELIMITER ;

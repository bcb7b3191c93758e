DROP PROCEDURE IF EXISTS GetChallanDetailsforBank;
DELIMITER //
CREATE PROCEDURE GetChallanDetailsforBank(IN `@ChallanNo` VARCHAR(20))
BEGIN
  -- a challan as entered at the receipt desk, for the bank to take in
  SELECT ChallanNo, DOCode, Remitter, DPCode, NPay AS Amount, PaymentType, IFNULL(Remarks, '') AS Remarks, Nature,
    DATE_FORMAT(`date`, '%d/%m/%Y') AS TransDate
  FROM R1 WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;

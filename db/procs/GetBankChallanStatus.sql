DROP PROCEDURE IF EXISTS GetBankChallanStatus;
DELIMITER //
CREATE PROCEDURE GetBankChallanStatus(IN `@TransdateTr` DATETIME)
BEGIN
  -- the challans of a day and how far the bank has taken each
  SELECT ChallanNo, DOCode, DPCode, Remitter, NPay AS Amount, DATE_FORMAT(ChallanDate, '%d/%m/%Y') AS BankDate,
    CASE WHEN ChallanDate IS NULL THEN 'Not received' WHEN RealizationDate IS NOT NULL THEN 'Realized'
      WHEN PaymentMode IN ('1', '2') THEN 'Received, not realized' ELSE 'Received' END AS Status
  FROM R1 WHERE `date` = DATE(`@TransdateTr`)
  ORDER BY ChallanNo;
END //
DELIMITER ;

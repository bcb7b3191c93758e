DROP PROCEDURE IF EXISTS UpdateChallanDate;
DELIMITER //
CREATE PROCEDURE UpdateChallanDate(IN `@ChallanNo` VARCHAR(20), IN `@ChallanDate` DATETIME, IN `@PaymentMode` VARCHAR(1))
BEGIN
  -- the bank has taken in a challan's money on this date in this mode (0 cash, 1 DD, 2 cheque)
  UPDATE R1 SET ChallanDate = `@ChallanDate`, PaymentMode = `@PaymentMode`, RealizationDate = NULL WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;

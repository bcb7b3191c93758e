DROP PROCEDURE IF EXISTS UpdateChallanRealizationDate;
DELIMITER //
CREATE PROCEDURE UpdateChallanRealizationDate(IN `@ChallanNo` VARCHAR(20), IN `@ChallanDate` DATETIME, IN `@PaymentMode` VARCHAR(1))
BEGIN
  -- a cheque or DD challan realized on this date
  UPDATE R1 SET RealizationDate = `@ChallanDate`, PaymentMode = `@PaymentMode` WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS ChallanAcceptAtCreation;
DELIMITER //
CREATE PROCEDURE ChallanAcceptAtCreation(IN `@ChallanNo` VARCHAR(20), IN `@ChallanDate` DATETIME, IN `@PaymentMode` VARCHAR(1))
BEGIN
  -- the money of a challan taken in when it is entered: its bank date and payment mode
  UPDATE R1 SET ChallanDate = `@ChallanDate`, PaymentMode = `@PaymentMode` WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;

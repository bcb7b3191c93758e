DROP PROCEDURE IF EXISTS UpdateReceiptSubAccountNo;
DELIMITER //
CREATE PROCEDURE UpdateReceiptSubAccountNo(IN `@ChallanNo` BIGINT, IN `@rsbacno` VARCHAR(3))
BEGIN
  UPDATE R1 SET SubAccountNo = `@rsbacno` WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;

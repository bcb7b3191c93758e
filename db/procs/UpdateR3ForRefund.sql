DROP PROCEDURE IF EXISTS UpdateR3ForRefund;
DELIMITER //
CREATE PROCEDURE UpdateR3ForRefund(IN `@challanNo` BIGINT, IN `@sbacno` VARCHAR(3))
BEGIN
  UPDATE R3 SET SubAccountNo = `@sbacno` WHERE ChallanNo = `@challanNo`;
END //
DELIMITER ;

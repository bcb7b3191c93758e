DROP PROCEDURE IF EXISTS UpdateSubAccountNoForFX;
DELIMITER //
CREATE PROCEDURE UpdateSubAccountNoForFX(IN `@challanNo` BIGINT, IN `@sbacno` VARCHAR(3))
BEGIN
  -- Funds, remittance and CR challans.
  UPDATE R1 SET SubAccountNo = `@sbacno` WHERE ChallanNo = `@challanNo`;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS UpdateReceiptSubAccountNoAM;
DELIMITER //
CREATE PROCEDURE UpdateReceiptSubAccountNoAM(IN `@ChallanNo` BIGINT, IN `@rsbacno` VARCHAR(3))
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL UpdateReceiptSubAccountNo(`@ChallanNo`, `@rsbacno`);
END //
DELIMITER ;

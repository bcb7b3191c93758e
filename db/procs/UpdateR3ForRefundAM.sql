DROP PROCEDURE IF EXISTS UpdateR3ForRefundAM;
DELIMITER //
CREATE PROCEDURE UpdateR3ForRefundAM(IN `@challanNo` BIGINT, IN `@sbacno` VARCHAR(3))
BEGIN
  -- Amended bills and challans keep their rows in the same tables.
  CALL UpdateR3ForRefund(`@challanNo`, `@sbacno`);
END //
DELIMITER ;

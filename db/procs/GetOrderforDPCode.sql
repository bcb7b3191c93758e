DROP PROCEDURE IF EXISTS GetOrderforDPCode;
DELIMITER //
CREATE PROCEDURE GetOrderforDPCode(IN `@dpcode` VARCHAR(15))
BEGIN
  -- Column order of a deduction head (0 when it has none).
  SELECT IFNULL(MIN(`Order`), 0) FROM RefP3 WHERE DPCode = `@dpcode`;
END //
DELIMITER ;

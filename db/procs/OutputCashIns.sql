DROP PROCEDURE IF EXISTS OutputCashIns;
DELIMITER //
CREATE PROCEDURE OutputCashIns(IN `@order` INT, IN `@cash` BIGINT)
BEGIN
  INSERT INTO OutputCash (`order`, cash) VALUES (`@order`, `@cash`);
END //
DELIMITER ;

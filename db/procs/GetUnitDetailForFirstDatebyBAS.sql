DROP PROCEDURE IF EXISTS GetUnitDetailForFirstDatebyBAS;
DELIMITER //
CREATE PROCEDURE GetUnitDetailForFirstDatebyBAS(`@month` INT, `@year` INT)
BEGIN
  CALL GetBillDetailForFirstDatebyBAS(`@month`, `@year`);
END //
DELIMITER ;

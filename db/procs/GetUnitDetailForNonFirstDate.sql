DROP PROCEDURE IF EXISTS GetUnitDetailForNonFirstDate;
DELIMITER //
CREATE PROCEDURE GetUnitDetailForNonFirstDate(`@month` INT, `@year` INT)
BEGIN
  CALL GetBillDetailForNonFirstDatebyBAS(`@month`, `@year`);
END //
DELIMITER ;

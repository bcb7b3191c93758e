DROP PROCEDURE IF EXISTS GetChecklistbydata;
DELIMITER //
CREATE PROCEDURE GetChecklistbydata(`@BillType` VARCHAR(6))
BEGIN
  SELECT Id, BillType, Descr, Descr1, Descr2, Descr3, Rules, Orders, display, Stage FROM Query WHERE BillType = `@BillType` ORDER BY Stage, Orders;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetCheckList;
DELIMITER //
CREATE PROCEDURE GetCheckList(IN `@BillType` VARCHAR(6), IN `@stage` VARCHAR(1))
BEGIN
  -- Check items of the bill type, its group (first two digits + 0000) and of all bills ('00') for the stage.
  SELECT Orders, Descr, Descr1, Descr2, Descr3, Rules FROM Query
  WHERE Stage = `@stage` AND (BillType = `@BillType` OR BillType = CONCAT(LEFT(`@BillType`, 2), '0000') OR BillType = '00')
  ORDER BY Orders;
END //
DELIMITER ;

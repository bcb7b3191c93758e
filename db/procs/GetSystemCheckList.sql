DROP PROCEDURE IF EXISTS GetSystemCheckList;
DELIMITER //
CREATE PROCEDURE GetSystemCheckList(IN `@BillType` VARCHAR(6), IN `@stage` VARCHAR(1))
BEGIN
  -- System-raised objections: [0] order number, [1] text.
  SELECT Orders, Descr FROM Query WHERE BillType = `@BillType` AND Stage = `@stage` ORDER BY Orders;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS QueryGet;
DELIMITER //
CREATE PROCEDURE QueryGet()
BEGIN
  SELECT Id, BillType, Descr, Descr1, Descr2, Descr3, Rules, Orders, display, Stage FROM Query ORDER BY BillType, Stage, Orders;
END //
DELIMITER ;

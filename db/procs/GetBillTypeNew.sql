DROP PROCEDURE IF EXISTS GetBillTypeNew;
DELIMITER //
CREATE PROCEDURE GetBillTypeNew(IN `@bcode` VARCHAR(6))
BEGIN
  -- Bill type of the 2-digit bill code an ECS file carries (the form number).
  SELECT BillType AS billtype FROM BillTypeMas WHERE LPAD(FormNo, 2, '0') = `@bcode` ORDER BY BillType LIMIT 1;
END //
DELIMITER ;

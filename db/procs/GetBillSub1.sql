DROP PROCEDURE IF EXISTS GetBillSub1;
DELIMITER //
CREATE PROCEDURE GetBillSub1(IN `@BillType` VARCHAR(6), IN `@Category` TINYINT UNSIGNED)
BEGIN
  -- Sub-categories (FormCategory 2) of the bill type whose code starts with the given digits.
  SELECT BillDesc, BillType FROM BillTypeMas
  WHERE FormCategory = `@Category` AND BillType LIKE CONCAT(`@BillType`, '%') ORDER BY BillType;
END //
DELIMITER ;

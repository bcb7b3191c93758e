DROP PROCEDURE IF EXISTS GetBillSub2;
DELIMITER //
CREATE PROCEDURE GetBillSub2(IN `@BillType` VARCHAR(6), IN `@Category` TINYINT UNSIGNED)
BEGIN
  -- Second sub-categories (FormCategory 3) of the first sub-category whose code starts with the given digits.
  CALL GetBillSub1(`@BillType`, `@Category`);
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetBillSub1ByCode;
DELIMITER //
CREATE PROCEDURE GetBillSub1ByCode(IN `@Code` VARCHAR(3), IN `@BillType` VARCHAR(2))
BEGIN
  -- Sub-categories of an adjustable budget account: tied to the detailed head of the bill's DP code.
  SELECT BillDesc, BillType FROM BillTypeMas
  WHERE FormCategory = 2 AND BillType LIKE CONCAT(`@BillType`, '%') AND DHCode = `@Code` ORDER BY BillType;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS fnGetAdjbudget;
DELIMITER //
CREATE PROCEDURE fnGetAdjbudget(IN `@BillSub1` VARCHAR(6))
BEGIN
  -- Stands for a scalar function: "Y" when the sub-category belongs to an adjustable budget account (tied to a detailed head).
  SET @__ret = IF(EXISTS(SELECT 1 FROM BillTypeMas WHERE BillType = `@BillSub1` AND DHCode IS NOT NULL), 'Y', 'N');
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS fnGetFormUrl;
DELIMITER //
CREATE PROCEDURE fnGetFormUrl(IN `@BillType` VARCHAR(6))
BEGIN
  -- Stands for a scalar function: its text result goes back through @__ret.
  SET @__ret = IFNULL((SELECT FormUrl FROM BillTypeMas WHERE BillType = `@BillType`), '');
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetAllBillTypes;
DELIMITER //
CREATE PROCEDURE GetAllBillTypes()
BEGIN
  -- The bill nature closes the description, "<desc> [<nature>]": pages read the letter after "[".
  -- Bill types only (category 1), not their audit sub-categories.
  SELECT BillType, CONCAT(BillDesc, ' [', IFNULL(BillNature, ''), ']') AS BillDesc
  FROM BillTypeMas WHERE IFNULL(FormCategory, 1) = 1 ORDER BY BillType;
END //
DELIMITER ;

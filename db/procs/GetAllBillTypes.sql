DROP PROCEDURE IF EXISTS GetAllBillTypes;
DELIMITER //
CREATE PROCEDURE GetAllBillTypes()
BEGIN
  -- The bill nature closes the description, "<desc> [<nature>]": pages read the letter after "[".
  SELECT BillType, CONCAT(BillDesc, ' [', IFNULL(BillNature, ''), ']') AS BillDesc
  FROM BillTypeMas ORDER BY BillType;
END //
DELIMITER ;

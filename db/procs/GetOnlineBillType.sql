DROP PROCEDURE IF EXISTS GetOnlineBillType;
DELIMITER //
CREATE PROCEDURE GetOnlineBillType()
BEGIN
  SELECT b.BillType, CONCAT(b.BillDesc, ' (', IFNULL(b.BillNature, ''), ')') AS BillDesc
  FROM BillTypeMas b JOIN OnlineBillTypes o ON o.BillType = b.BillType
  ORDER BY b.BillType;
END //
DELIMITER ;

DROP PROCEDURE IF EXISTS GetBillNature;
DELIMITER //
CREATE PROCEDURE GetBillNature()
BEGIN
  SELECT BillNature AS BillType, MIN(BillDesc) AS NatureDesc FROM BillTypeMas
  WHERE BillNature IS NOT NULL AND BillNature <> '' GROUP BY BillNature ORDER BY MIN(BillType);
END //
DELIMITER ;

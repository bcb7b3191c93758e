DROP PROCEDURE IF EXISTS GetBillNatureList;
DELIMITER //
CREATE PROCEDURE GetBillNatureList()
BEGIN
  SELECT BillNature AS BillType, MIN(BillDesc) AS BillNature FROM BillTypeMas
  WHERE BillNature IS NOT NULL AND BillNature <> '' GROUP BY BillNature ORDER BY MIN(BillType);
END //
DELIMITER ;

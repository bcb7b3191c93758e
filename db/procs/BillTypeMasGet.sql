DROP PROCEDURE IF EXISTS BillTypeMasGet;
DELIMITER //
CREATE PROCEDURE BillTypeMasGet()
BEGIN
  SELECT BillType, BillDesc, FormNo, Budget, FormCategory, FormUrl, InputUrl, BillNature, NATR FROM BillTypeMas ORDER BY BillType;
END //
DELIMITER ;

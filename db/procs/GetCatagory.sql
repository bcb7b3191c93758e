DROP PROCEDURE IF EXISTS GetCatagory;
DELIMITER //
CREATE PROCEDURE GetCatagory()
BEGIN
  SELECT CatagoryCode, Catagory FROM PensionCatagory ORDER BY CatagoryCode;
END //
DELIMITER ;

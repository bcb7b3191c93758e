DROP PROCEDURE IF EXISTS GetGroupPensionname;
DELIMITER //
CREATE PROCEDURE GetGroupPensionname(IN `@Code` VARCHAR(2))
BEGIN
  SELECT Catagory FROM PensionCatagory WHERE CatagoryCode = `@Code`;
END //
DELIMITER ;

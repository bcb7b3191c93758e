DROP PROCEDURE IF EXISTS GetRentDeptlist;
DELIMITER //
CREATE PROCEDURE GetRentDeptlist(IN `@DOCode` VARCHAR(5), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The DO's rented offices, shown as "office-monthly rent" (the page takes the rent from the text after '-').
  SELECT OfficeCode, CONCAT(OfficeName, '-', Rent) AS OfficeName FROM BuildingRentMas WHERE DOCode = `@DOCode` AND TOCode = `@TOCode`
  ORDER BY OfficeName;
END //
DELIMITER ;
